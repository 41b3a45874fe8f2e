// The ball-strike game ("n_ball") and its result screen. The field runs along z: the player at
// z -9.5 throws upward, the enemies come in rows 2.5 apart from z 11.5 (each wave is made a row
// further back, at z 14, and steps in with the others), and the bottom row (below z -4) costs a
// life. There is no bouncing here, so balls that leave through a side wall end there, at the side
// parts of the "end" trigger, which meet its back part at the walls' outer sides.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Only the trigger flag decides whether a box stops the ball or just reports overlaps: the
	/// walls are solid, while the end zones and the red line are triggers.
	/// </summary>
	static GameObject Solid(string name, float x, float y, float z, float sx, float sy, float sz, bool trigger = false)
	{
		GameObject go = Obj(name);
		Host.Place(go, x, y, z);
		Host.Box<BoxCollider>(go, sx, sy, sz, trigger);
		return go;
	}

	/// <summary>
	/// A prefab that flies through the field and kills the enemies it crosses (tag spat).
	/// </summary>
	static GameObject Flier(string name)
	{
		GameObject go = Host.Prefab(name);
		go.tag = "spat";
		// No gravity, so nothing pulls the flier down. Its box is a trigger, so it passes through
		// the enemies it kills instead of being stopped by them.
		Add<Rigidbody>(go).useGravity = false;
		Host.Box<BoxCollider>(go, 1.5f, 2, 1.5f, true);
		return go;
	}

	/// <summary>
	/// The hit and kill effect objects come from the caller, so all nine enemies made in NBall
	/// share the same two.
	/// </summary>
	static GameObject Enemy(string name, GameObject hit, GameObject kill)
	{
		GameObject go = Host.Prefab(name);
		go.tag = "ene";
		// Kinematic, so the rows are moved by script and the ball cannot push them. The box has no
		// trigger flag, so the ball collides with it.
		Add<Rigidbody>(go).isKinematic = true;
		Host.Box<BoxCollider>(go, 1.8f, 2, 1.8f);
		ene e = Add<ene>(go);
		// scoreText and ch are made under the enemy, so they go with it as the rows step in.
		e.scoreText = Obj("scoreText", go);
		Add<TextMesh>(e.scoreText);
		e.ch = Obj("ch", go);
		Add<Animator>(e.ch);
		e.eff1 = hit;
		e.eff2 = kill;
		e.hit_se = Blank("hit_se");
		e.hit_se2 = Blank("hit_se2");
		return go;
	}

	static void NBall()
	{
		GameObject player = Obj("taisou_low");
		Host.Place(player, 0, 1, -9.5f);
		Add<Animator>(player);
		pl p = Add<pl>(player);
		p.houkou = Obj("houkou", null, false);
		p.pol = Obj("pol");
		p.g10 = Obj("g10", null, false);
		p.b_kosu = Label("b_kosu");
		p.hasha_se = Blank("hasha_se");
		p.sp_se = Blank("sp_se");
		p.sp_se2 = Blank("sp_se2");
		p.sp_se3 = Blank("sp_se3");
		// There is one ball: tagged Player, with no gravity and a solid 0.5 box, so nothing pulls
		// it down between hits on enemies, walls or end zones.
		GameObject ball = Host.Prefab("ball_m");
		ball.tag = "Player";
		Add<Rigidbody>(ball).useGravity = false;
		Host.Box<BoxCollider>(ball, 0.5f, 0.5f, 0.5f);
		boll b = Add<boll>(ball);
		b.hit_se = Blank("hit_se");
		// The trail sits on an object made under the ball, so it follows the ball's path.
		b.SimpleTrail = Add<Xft.XWeaponTrail>(Obj("trail", ball));
		p.ball_m = ball;

		// The walls are 1 wide at x ±8, so their inner faces are at ±7.5 and their outer sides at
		// ±8.5. Being 30 long around z 2, they run from z -13 to 17.
		Solid("kabe_l", -8, 1, 2, 1, 4, 30).tag = "kabe";
		Solid("kabe_r", 8, 1, 2, 1, 4, 30).tag = "kabe";
		// The back zone spans x -8.5..8.5 and z 16..20. end_l spans x -99.5..-8.5 (centre -54,
		// width 91) and end_r mirrors it, both over z -28..32, so any ball leaving past a wall or
		// the back meets a trigger tagged end.
		Solid("end", 0, 1, 18, 17, 4, 4, true).tag = "end";
		Solid("end_l", -54, 1, 2, 91, 4, 60, true).tag = "end";
		Solid("end_r", 54, 1, 2, 91, 4, 60, true).tag = "end";

		// ene_all starts before ene_matome: the first wave is made at score 0, then the run's score
		// is shown from 1.
		ene_all all = Add<ene_all>(Obj("ene_all"));
		GameObject field = Obj("ene_matome");
		ene_matome m = Add<ene_matome>(field);
		p.ene_all = all;
		p.ene_matome = m;
		m.pl = p;
		all.pl = p;
		all.o_ene_matome = field;
		// Slots 0..6 are the front row pos1..pos7 and slots 7..13 the back row upos1..upos7. Slots
		// i and i + 7 share an x.
		GameObject[] spots = new GameObject[14];
		for (int i = 0; i < 7; i++)
		{
			spots[i] = Obj("pos" + (i + 1), all.gameObject);
			spots[i + 7] = Obj("upos" + (i + 1), all.gameObject);
			// x = -6 + 2i gives -6, -4, ..., 6, so the seven columns 2 apart sit inside the walls'
			// inner faces at ±7.5. The z values 11.5 and 14 put the two rows 2.5 apart.
			Host.Place(spots[i], -6 + 2 * i, 1, 11.5f);
			Host.Place(spots[i + 7], -6 + 2 * i, 1, 14);
		}
		all.pos1 = spots[0];
		all.pos2 = spots[1];
		all.pos3 = spots[2];
		all.pos4 = spots[3];
		all.pos5 = spots[4];
		all.pos6 = spots[5];
		all.pos7 = spots[6];
		all.upos1 = spots[7];
		all.upos2 = spots[8];
		all.upos3 = spots[9];
		all.upos4 = spots[10];
		all.upos5 = spots[11];
		all.upos6 = spots[12];
		all.upos7 = spots[13];
		GameObject hit = Blank("hit_eff"), kill = Blank("kill_eff");
		all.ene1 = Enemy("ene1", hit, kill);
		all.ene2 = Enemy("ene2", hit, kill);
		all.ene3 = Enemy("ene3", hit, kill);
		all.ene4 = Enemy("ene4", hit, kill);
		all.ene5 = Enemy("ene5", hit, kill);
		all.ene6 = Enemy("ene6", hit, kill);
		all.ene7 = Enemy("ene7", hit, kill);
		all.ene8 = Enemy("ene8", hit, kill);
		all.ene9 = Enemy("ene9", hit, kill);
		// The pickup gets an ene with only hit_se2 set, plus a trigger box, so the ball passes
		// through it instead of being stopped.
		GameObject pickup = Host.Prefab("ene_ball");
		pickup.tag = "ene_ball";
		Host.Box<BoxCollider>(pickup, 1.2f, 2, 1.2f, true);
		Add<ene>(pickup).hit_se2 = Blank("hit_se2");
		all.ene_ball = pickup;
		// The line is 15 wide (x -7.5..7.5, wall face to wall face) and 0.5 deep, covering z
		// -5.5..-5.0. It is linked to the same ene_matome that the player and ene_all hold.
		redline line = Add<redline>(Solid("redline", 0, 1, -5.25f, 15, 4, 0.5f, true));
		line.ene_matome = m;

		m.turn_ui = Obj("turn_ui", null, false);
		m.label_s = Label("score_s");
		m.label_s2 = Label("score_s2");
		m.label_t = Label("score_t");
		m.label_b = Label("score_b");
		m.label_g = Label("score_g0");
		m.label_dm2 = Label("gold_hit");
		m.label_dt2 = Label("gold_kill");
		m.g_up = Obj("g_up", null, false);
		m.g_up_eff = Blank("g_up_eff");
		m.prize_eff = Blank("prize_eff");
		m.prize_w2 = Obj("prize_w2", null, false);
		m.prize_w3 = Obj("prize_w3", null, false);
		m.prize_w4 = Obj("prize_w4", null, false);
		m.prize_w5 = Obj("prize_w5", null, false);
		m.prize_w6 = Obj("prize_w6", null, false);
		m.prize_w7 = Obj("prize_w7", null, false);
		m.prize_w8 = Obj("prize_w8", null, false);
		m.prize_w9 = Obj("prize_w9", null, false);
		m.gov_se = Blank("gov_se");
		m.sound_se = Obj("sound_se");
		m.truen_se = Blank("truen_se");
		m.priz_se = Blank("priz_se");
		m.gover_ui = Window("gover_ui");
		m.nokori_go = Label("nokori_go", m.gover_ui);
		m.gover_ui2 = Obj("gover_ui2", null, false);
		koukoku_m k = Add<koukoku_m>(Obj("koukoku_m"));
		k.ene_matome = m;
		k.ene_all = all;
		// Both answer buttons sit in the game-over window, point back to it as oya, and share one
		// koukoku_m and one sound object.
		foreach (string name in new[] { "yes", "no" })
		{
			koukoku button = Add<koukoku>(Obj(name, m.gover_ui));
			button.koukoku_m = k;
			button.oya = m.gover_ui;
			button.sound_se = m.sound_se;
		}

		// The gauge is shared: ene_matome and the player hold the same instance, and Gauge and
		// Moves then fill it and the player's move prefabs.
		hitu_gage gauge = Add<hitu_gage>(Obj("hitu_gage"));
		Add<UISprite>(gauge.gameObject);
		m.hitu_gage = gauge;
		p.hitu_gage = gauge;
		Gauge(gauge, p);
		Moves(p);

		// There are four tutorial steps, each with an Animator and its own sound. Only the third
		// gets the extra child han_nt3.
		GameObject[] steps = { Obj("nt1", null, false), Obj("nt2", null, false), Obj("nt3", null, false), Obj("nt4", null, false) };
		foreach (GameObject step in steps)
		{
			Add<Animator>(step);
			Add<tuto_maim_f>(step).s_se = Blank("s_se");
		}
		Obj("han_nt3", steps[2]);
		p.tuto1 = steps[0];
		p.tuto2 = steps[1];
		p.tuto3 = steps[2];
		p.tuto4 = steps[3];

		GameObject window = Window("p_window");
		// There are two pause buttons, one loose in the scene and one inside the pause window, and
		// the loop below wires both the same way.
		pose[] poses = { Add<pose>(Obj("pose")), Add<pose>(Obj("re_pose", window)) };
		best[] bests = new best[7];
		for (int i = 0; i < 7; i++)
		{
			// The entries are named best2..best8 for i 0..6, each with its own syutoku, prize and
			// rock in the window. Both pause buttons get the same seven.
			bests[i] = Add<best>(Label("best" + (i + 2), window).gameObject);
			bests[i].syutoku = Obj("syutoku" + (i + 2), window, false);
			bests[i].prize = Obj("prize" + (i + 2), window, false);
			bests[i].rock = Obj("rock" + (i + 2), window);
		}
		foreach (pose button in poses)
		{
			button.p_window = window;
			button.pl = p;
			button.sp_se = Blank("sp_se");
			button.sp_se2 = Blank("sp_se2");
			button.best2 = bests[0];
			button.best3 = bests[1];
			button.best4 = bests[2];
			button.best5 = bests[3];
			button.best6 = bests[4];
			button.best7 = bests[5];
			button.best8 = bests[6];
		}
		Add<haya>(Obj("haya"));
	}

	/// <summary>
	/// The special-move gauge: its icon row with the thirty move buttons (row R, move N: s_hR_N),
	/// the empty-slot marks sr1..sr3, hitu_re and the ready effects.
	/// </summary>
	static void Gauge(hitu_gage gauge, pl p)
	{
		gauge.sprite = Add<UISprite>(Obj("hitu_label_ja"));
		gauge.sprite2 = Add<UISprite>(Obj("hitu_label"));
		gauge.hitu_s = Obj("hitu_s", null, false);
		gauge.hitu_eff = Obj("hitu_eff", null, false);
		gauge.hitu_eff2 = Obj("hitu_eff2", null, false);
		gauge.hitu_eff3 = Obj("hitu_eff3", null, false);
		gauge.bh_se = Blank("bh_se");
		gauge.pl = p;
		gauge.icon_all = Obj("icon_all", null, false);
		// Row r and move n are stored zero-based at icons[r, n], under the 1-based name
		// s_h{r+1}_{n+1}.
		GameObject[,] icons = new GameObject[3, 10];
		for (int r = 0; r < 3; r++)
		{
			for (int n = 0; n < 10; n++)
			{
				icons[r, n] = Obj("s_h" + (r + 1) + "_" + (n + 1), gauge.icon_all);
				Add<hitu>(icons[r, n]).hitu_gage = gauge;
			}
		}
		foreach (System.Reflection.FieldInfo f in typeof(hitu_gage).GetFields())
		{
			// For example, a field sh2_7 gives "2_7", which splits into 2 and 7 and takes icons[1,
			// 6], the object s_h2_7. A matching name whose parts are not numbers, or fall outside
			// rows 1..3 or moves 1..10, makes int.Parse or the index throw.
			if (f.Name.StartsWith("sh") && f.Name.Contains("_") && f.FieldType == typeof(GameObject))
			{
				string[] rn = f.Name.Substring(2).Split('_');
				f.SetValue(gauge, icons[int.Parse(rn[0]) - 1, int.Parse(rn[1]) - 1]);
			}
		}
		gauge.sr1 = Obj("sr1", gauge.icon_all);
		gauge.sr2 = Obj("sr2", gauge.icon_all);
		gauge.sr3 = Obj("sr3", gauge.icon_all);
		// hitu_re gets a hitu like the empty-slot marks but is kept in no gauge field.
		foreach (GameObject sr in new[] { gauge.sr1, gauge.sr2, gauge.sr3, Obj("hitu_re", gauge.icon_all) })
		{
			Add<hitu>(sr).hitu_gage = gauge;
		}
	}

	/// <summary>
	/// The special moves' prefabs: the demo model whose clip events start each move, and what the
	/// moves send across the field.
	/// </summary>
	static void Moves(pl p)
	{
		GameObject demo = Host.Prefab("demo_m");
		Add<Animator>(demo);
		baba_d d = Add<baba_d>(demo);
		// Every public GameObject field of baba_d is filled. Names ending _p or starting sword,
		// kaen or kori become objects under the demo model, with true passed only for _p names,
		// and all the rest get a Blank.
		foreach (System.Reflection.FieldInfo f in typeof(baba_d).GetFields())
		{
			if (f.FieldType != typeof(GameObject)) continue;
			bool part = f.Name.EndsWith("_p") || f.Name.StartsWith("sword") || f.Name.StartsWith("kaen") || f.Name.StartsWith("kori");
			f.SetValue(d, part ? Obj(f.Name, demo, f.Name.EndsWith("_p")) : Blank(f.Name));
		}
		// Fields set from here on replace what the loop above gave them. One poison object serves
		// both poison fields and is its own pos.
		GameObject poison = Host.Prefab("mazul_doku_eff");
		doku dk = Add<doku>(poison);
		dk.pos = poison;
		dk.doku_bakuha = Blank("doku_bakuha");
		d.mazul_doku_eff = poison;
		d.mazul_doku_eff2 = poison;
		d.roket_pos = Host.Prefab("roket_pos");
		// This makes two groups of three launch points at x -4, 0 and 4: group0 at z -6, group1 at
		// z -3.
		for (int g = 0; g < 2; g++)
		{
			GameObject group = Obj("group" + g, d.roket_pos);
			for (int i = 0; i < 3; i++) Host.Place(Obj("launch" + i, group), -4 + 4 * i, 1, -6 + 3 * g);
		}
		d.roket_m = Host.Prefab("roket_m");
		Add<Animator>(d.roket_m);
		Add<roket>(d.roket_m).roket_eff = Obj("roket_eff", d.roket_m, false);
		d.roket_oya = Obj("roket_oya");
		p.demo_m = demo;

		p.sp1 = Flier("sp1");
		p.sp1n = Flier("sp1n");
		// sp1n is a flier that also carries a tama with two trails.
		tama bomb = Add<tama>(p.sp1n);
		bomb.SimpleTrail = Add<Xft.XWeaponTrail>(Obj("trail1", p.sp1n));
		bomb.SimpleTrai2 = Add<Xft.XWeaponTrail>(Obj("trail2", p.sp1n));
		p.sp2 = Blank("sp2");
		p.sp3 = Flier("sp3");
		p.sp4sr = Blank("sp4sr");
		p.sp4sl = Blank("sp4sl");
		p.sp6 = Host.Prefab("sp6");
		sp6 swords = Add<sp6>(p.sp6);
		swords.eff = Blank("sp6_eff");
		// The six swords stand at x -5, -3, ..., 5, all at z 4.
		for (int i = 0; i < 6; i++) Host.Place(Obj("sword" + i, p.sp6), -5 + 2 * i, 1, 4);
		p.sp62 = Flier("sp62");
		p.sp7 = Blank("sp7");
		p.sp8 = Flier("sp8");
		p.sp9 = Flier("sp9");
		p.sp10 = Blank("sp10");
	}

	/// <summary>
	/// The result screen: the run's score, best, gold and total gold, the banner, the share
	/// button and the way on.
	/// </summary>
	static void Result()
	{
		Placement();
		// Each of the four totals is a label with its own label_m.
		foreach (string name in new[] { "score_s0", "score_b0", "score_g0", "score_gt" })
		{
			Add<label_m>(Label(name).gameObject);
		}
		Add<result_baner>(Obj("result_baner"));
		Add<retry_v>(Obj("retry_v"));
		GameObject share = Obj("cap_b");
		// The share button and the screenshot taker live on the same object, and cap_b is handed
		// that component directly.
		Add<cap_b>(share).CaptureAndShareImage = Add<CaptureAndShareImage>(share);
		GameObject names = NameWindow();
		// The three way-on buttons are made inside the window that NameWindow returns.
		foreach (string name in new[] { "n_ball_b", "retun", "ranking" })
		{
			Button(name, null, names);
		}
	}
}
