// The scene builders: one per scene name, each making only what the scripts look up by name or
// tag and what the jobs' wiring needs, as the scene files would in Unity. Art (sounds, effects,
// plain windows) is a blank placeholder.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Host.Scene("boot", Boot);
		Host.Scene("start", Start);
		Host.Scene("load", Load);
		Host.Scene("main", Home);
		Host.Scene("shop_main", ShopMain);
		Host.Scene("help", Help);
		Host.Scene("cos", Cos);
		Host.Scene("ranking", Ranking);
		Host.Scene("n_ball", NBall);
		Host.Scene("result", Result);
		Host.Scene("shop1", Shop1);
		Host.Scene("shop2", Shop2);
		Host.Scene("ending", Ending);
		Host.Scene("end_full", EndFull);
		Host.Scene("neko", Neko);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		return Host.Make(name, parent, active);
	}

	static T Add<T>(GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A blank placeholder prefab for art the scripts only make copies of.
	/// </summary>
	static GameObject Blank(string name)
	{
		return Host.Prefab(name);
	}

	static UILabel Label(string name, GameObject parent = null, string text = "")
	{
		UILabel label = Add<UILabel>(Obj(name, parent));
		label.text = text;
		return label;
	}

	/// <summary>
	/// A push_ui button; its sound is a placeholder.
	/// </summary>
	static push_ui Button(string name, GameObject parent = null, GameObject window = null)
	{
		push_ui b = Add<push_ui>(Obj(name, parent));
		b.open_se = Blank("open_se");
		b.rank_w = window;
		return b;
	}

	static void Boot()
	{
		GameObject score = Obj("score");
		Add<score_t>(score);
		Add<GoogleMobileAdsDemoScript>(score);
		Add<Assets.SimpleAndroidNotifications.NotificationExample>(score);
		Add<game_feat_s>(score);
		Add<GameFeatObserver>(score);
		Add<tittle00>(Obj("tittle"));
	}

	/// <summary>
	/// The placement ad that every scene with push_ui buttons has (push_ui finds it at its start).
	/// </summary>
	static void Placement()
	{
		Add<PlacementExample>(Obj("PlacementExample"));
	}

	/// <summary>
	/// The sound switch with its on/off icons, and "Main Camera" with sound_onoff.
	/// </summary>
	static void SoundSwitch()
	{
		Add<sound_onoff>(Obj("Main Camera"));
		sound_h_onof sound = Add<sound_h_onof>(Obj("sound_h"));
		sound.on_f = Obj("sound_on");
		sound.off_f = Obj("sound_off");
		sound.open_se = Blank("open_se");
	}

	/// <summary>
	/// A window that closes with its "close" clip.
	/// </summary>
	static GameObject Window(string name, GameObject parent = null)
	{
		GameObject w = Obj(name, parent, false);
		Add<Animator>(w);
		return w;
	}

	static void Start()
	{
		Placement();
		foreach (string name in new[] { "start", "o_games", "p_games", "mirinix", "gakuen", "ganso", "musou", "okusuri", "s_musou", "kingyo", "review" })
		{
			Button(name);
		}
		SoundSwitch();
		GameObject rank = Obj("ranking_on");
		Add<RankingUtility>(rank);
		Add<ranking_on>(rank);
	}

	static void Home()
	{
		MainMenu();
		Chest(Room());
		Bubbles();
		Tutorial();
		Grandpa();
	}

	/// <summary>
	/// The home's menu: the buttons, the name window rank_w, the how-to-play window, the away-gold
	/// popup, the gold labels, the sound switch and the editor-wired sound panels and finger area.
	/// </summary>
	static void MainMenu()
	{
		Placement();
		GameObject names = NameWindow();
		foreach (string name in new[] { "n_ball_b", "shop_b", "help_b", "ranking", "cos", "retun_t", "n_botton" })
		{
			Button(name, null, names);
		}
		GameObject play = Window("play_w");
		Button("play_h", null, play);
		Button("ok_play", play, play);
		auto_p away = Add<auto_p>(Obj("auto_point_o"));
		away.au_p = Obj("au_p", null, false);
		away.label = Label("au_point", away.au_p);
		Button("ok_poi", away.au_p, away.au_p);
		Add<label_m>(Label("score_gt").gameObject);
		Add<label_m>(Label("score_b0").gameObject);
		SoundSwitch();
		sound_m panels = Add<sound_m>(Obj("sound_m"));
		panels.main_sound = Obj("main_sound", panels.gameObject);
		panels.nawa = Obj("nawa", panels.gameObject, false);
		panels.pao = Obj("pao", panels.gameObject, false);
		panels.box = Obj("box", panels.gameObject, false);
		panels.souji = Obj("souji", panels.gameObject, false);
		Add<fin_hani>(Obj("fin_hani"));
	}

	/// <summary>
	/// The name window that the ranking buttons open: the input, whose label name_d fills with the
	/// saved or default name, its ok button (ok_name, or ok_name_r to rename) and the notice
	/// cansel_w that a taken name opens, with ok_name2.
	/// </summary>
	static GameObject NameWindow(string ok = "ok_name", UILabel shown = null)
	{
		GameObject w = Window("rank_w");
		UIInput input = Add<UIInput>(Obj("name_input", w));
		input.label = Label("name_label", input.gameObject);
		Add<name_d>(input.label.gameObject).label = input.label;
		name_p p = Add<name_p>(Obj(ok, w));
		p.UIInput = input;
		p.oya = w;
		p.self_name = shown;
		p.botton_se = Blank("botton_se");
		p.open_se = Blank("open_se");
		p.cansel_w = Window("cansel_w", w);
		name_p2 again = Add<name_p2>(Obj("ok_name2", p.cansel_w));
		again.oya = p.cansel_w;
		again.open_se = Blank("open_se");
		return w;
	}

	static void ShopMain()
	{
		Placement();
		shop_m shop = Add<shop_m>(Obj("shop_m"));
		shop.gold_l = Label("gold_l");
		shop.ninzu_l = Label("ninzu_l");
		foreach (string name in new[] { "youhei", "sp_waza", "retun" })
		{
			Button(name);
		}
	}

	/// <summary>
	/// Help: hel0 starts the help story, b1..b5 each open their window, whose close button (help2)
	/// brings the buttons back.
	/// </summary>
	static void Help()
	{
		Placement();
		GameObject[] b = new GameObject[6];
		help[] helps = new help[6];
		for (int i = 0; i < 6; i++)
		{
			b[i] = Obj(i == 0 ? "hel0" : "b" + i);
			helps[i] = Add<help>(b[i]);
		}
		for (int i = 0; i < 6; i++)
		{
			helps[i].b1 = b[1];
			helps[i].b2 = b[2];
			helps[i].b3 = b[3];
			helps[i].b4 = b[4];
			helps[i].b5 = b[5];
			if (i == 0) continue;
			helps[i].wind = Obj("wind" + i, null, false);
			help2 close = Add<help2>(Obj("close" + i, helps[i].wind));
			close.b1 = b[1];
			close.b2 = b[2];
			close.b3 = b[3];
			close.b4 = b[4];
			close.b5 = b[5];
			close.oya = helps[i].wind;
		}
		GameObject names = NameWindow();
		Button("ranking2", null, names);
		Button("retun");
	}

	/// <summary>
	/// The online ranking: the top five and the player's row, the way back, and the rename
	/// window that n_botton opens.
	/// </summary>
	static void Ranking()
	{
		Placement();
		ranking list = Add<ranking>(Obj("ranking"));
		list.self_name = Label("self_name");
		list.self_score = Label("self_score");
		list.self_jyuni = Label("self_jyuni");
		list.self_total = Label("self_total");
		list.t_name1 = Label("t_name1");
		list.t_name2 = Label("t_name2");
		list.t_name3 = Label("t_name3");
		list.t_name4 = Label("t_name4");
		list.t_name5 = Label("t_name5");
		list.t_score1 = Label("t_score1");
		list.t_score2 = Label("t_score2");
		list.t_score3 = Label("t_score3");
		list.t_score4 = Label("t_score4");
		list.t_score5 = Label("t_score5");
		Button("retun");
		Button("retun_t");
		Button("n_botton", null, NameWindow("ok_name_r", list.self_name));
	}

	/// <summary>
	/// The costume room shows the granny model ba01.
	/// </summary>
	static void Cos()
	{
		Placement();
		chara_hyouji room = Add<chara_hyouji>(Obj("chara_hyouji"));
		room.babaa = Host.Prefab("ba01");
		Button("retun");
	}

	static void Load()
	{
		Add<yomikomi>(Obj("yomikomi"));
	}
}
