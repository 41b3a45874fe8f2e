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

	static void Start()
	{
		Add<PlacementExample>(Obj("PlacementExample"));
		foreach (string name in new[] { "start", "o_games", "p_games", "mirinix", "gakuen", "ganso", "musou", "okusuri", "s_musou", "kingyo", "review" })
		{
			Button(name);
		}
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		Add<sound_onoff>(cam);
		sound_h_onof sound = Add<sound_h_onof>(Obj("sound_h"));
		sound.on_f = Obj("sound_on");
		sound.off_f = Obj("sound_off");
		sound.open_se = Blank("open_se");
		GameObject rank = Obj("ranking_on");
		Add<RankingUtility>(rank);
		Add<ranking_on>(rank);
	}

	static void Load()
	{
		Add<yomikomi>(Obj("yomikomi"));
	}
}
