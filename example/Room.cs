// The granny's room in "main": the camera looks from z 5.5 toward -z at a floor whose top is y 0,
// with the walls col_r (x -4.5, the screen's right) and col_l (x 4.5); the granny stands at the
// middle, the treasure chest "takara" beside her.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The granny: her bones under Hips, each with a collider and a body, and her body mesh. Let go,
	/// she turns into a copy of ragdoll.
	/// </summary>
	static GameObject Granny(string name, bool prefab, GameObject ragdoll, GameObject[] made)
	{
		GameObject go = prefab ? Host.Prefab(name) : Obj(name);
		go.tag = "ochi_main";
		Add<Animator>(go);
		Add<RagdollHelper>(go);
		DragRigidbody d = Add<DragRigidbody>(go);
		d.score_text = made[0];
		d.item_t = made[1];
		d.item_t5 = made[2];
		d.item_t7 = made[3];
		Add<return_model>(go).vkou1 = Blank("vkou1");
		Add<RagdollGenerator>(go).ragdollPrefab = ragdoll;
		GameObject hips = Bone("Hips", go, 0, 0.9f, 0, 0.3f);
		Add<hip_yuka_col>(hips);
		GameObject spine = Bone("Spine1", hips, 0, 0.3f, 0, 0.3f);
		Bone("Head", spine, 0, 0.35f, 0, 0.25f);
		Bone("LeftLeg", Bone("LeftUpLeg", hips, -0.12f, -0.2f, 0, 0.15f), 0, -0.4f, 0, 0.15f);
		Bone("RightLeg", Bone("RightUpLeg", hips, 0.12f, -0.2f, 0, 0.15f), 0, -0.4f, 0, 0.15f);
		Obj("body", go);
		return go;
	}

	static GameObject Bone(string name, GameObject parent, float x, float y, float z, float size)
	{
		GameObject bone = Obj(name, parent);
		bone.transform.localPosition = new Vector3(x, y, z);
		Add<Rigidbody>(bone);
		Host.Box<BoxCollider>(bone, size, size, size);
		return bone;
	}

	/// <summary>
	/// The camera the room is seen through ("MainCamera", which a swipe moves by its body), at
	/// height y and z 5.5, looking toward -z.
	/// </summary>
	static Camera Eye(GameObject manager, float y)
	{
		GameObject eye = Obj("MainCamera", manager);
		eye.tag = "MainCamera";
		Host.Place(eye, 0, y, 5.5f);
		Host.Turn(eye, 0, 180, 0);
		Add<Rigidbody>(eye).useGravity = false;
		return Add<Camera>(eye);
	}

	/// <summary>
	/// The floor (its top at y 0) with the trigger yuka_col at its top, the walls col_r and col_l
	/// at x -wall and x wall, and a ceiling on them that keeps a shot from the cannon in the room.
	/// </summary>
	static void Floor(float wall)
	{
		Solid("yuka", 0, -0.5f, 0, 10, 1, 6);
		Solid("yuka_col", 0, -0.6f, 0, 10, 1.3f, 6, true);
		Add<col_r>(Solid("col_r", -wall, 1.5f, 0, 0.4f, 4, 6));
		Add<col_l>(Solid("col_l", wall, 1.5f, 0, 0.4f, 4, 6));
		Solid("tenjyou", 0, 3.7f, 0, 10, 0.4f, 6);
	}

	/// <summary>
	/// The tutorial's pointing hands.
	/// </summary>
	static void Hands(tuto_m m)
	{
		foreach (string hand in new[] { "handt3", "handt4", "handt7", "handt81", "handt82", "handt83", "handt9", "handt10" })
		{
			typeof(tuto_m).GetField(hand).SetValue(m, Obj(hand, m.gameObject, false));
		}
	}

	/// <summary>
	/// The room: camera, floor, walls and the granny (two ragdoll prefabs that make each other,
	/// and one granny standing).
	/// </summary>
	static CameraMove Room()
	{
		CameraMove cam = Add<CameraMove>(Obj("camera_maneger"));
		cam.MainCamera = Eye(cam.gameObject, 1.45f);
		Floor(4.5f);

		// What she makes: the floating score and the item timers.
		GameObject[] made = { Host.Prefab("score_text"), Host.Prefab("ochi_item_t"), Host.Prefab("ochi_item_t_i5"), Host.Prefab("ochi_item_t_i7") };
		Add<TextMesh>(made[0]);
		Add<ScoreTextScript>(made[0]);
		Add<ochi_item_t>(made[1]);
		Add<ochi_item_t_i5>(made[2]);
		Add<ochi_item_t_i7>(made[3]);
		GameObject a = Granny("ochi", true, null, made);
		GameObject b = Granny("ochi", true, a, made);
		a.GetComponent<RagdollGenerator>().ragdollPrefab = b;
		Granny("ochi", false, a, made);
		return cam;
	}

	/// <summary>
	/// The treasure chest: "takara" opens it (takara_master), the box (takara_base, with the owned
	/// and unowned marks) holds the icons item1..item8 (takara_item), and an icon dragged out puts
	/// its room item o_itemN in the room.
	/// </summary>
	static takara_master Chest(CameraMove cam)
	{
		GameObject[] items = new GameObject[8];
		for (int n = 1; n <= 8; n++) items[n - 1] = RoomItem(n);

		GameObject chest = Host.Prefab("takara_base");
		GameObject box = Obj("hako", Obj("takara_c", chest));
		Host.Place(box, 0, 1.2f, 2);
		Host.Box<BoxCollider>(box, 2, 1, 0.2f);
		Add<Animator>(box);
		takara_base tb = Add<takara_base>(box);
		tb.op_sound = Blank("op_sound");
		GameObject icons = Obj("icons", box);
		for (int n = 1; n <= 8; n++)
		{
			typeof(takara_base).GetField("itemb" + n).SetValue(tb, Obj("itemb" + n, box));
			typeof(takara_base).GetField("itemr" + n).SetValue(tb, Obj("itemr" + n, box));
			GameObject icon = Obj("item" + n, icons);
			Host.Place(icon, -1.75f + 0.5f * (n - 1), 1.2f, 2);
			Host.Box<BoxCollider>(icon, 0.4f, 0.4f, 0.1f);
			Add<UISprite>(icon);
			takara_item ti = Add<takara_item>(icon);
			ti.u_lock = Obj("u_lock", icon, false);
			ti.used = Blank("used");
			ti.modiri_s = Blank("modiri_s");
			ti.dara_s = Blank("dara_s");
			Items(ti, items);
		}

		takara_master m = Add<takara_master>(Obj("takara"));
		Host.Place(m.gameObject, 3, 0.5f, -1);
		Host.Box<BoxCollider>(m.gameObject, 0.8f, 0.8f, 0.8f);
		m.takara_base = chest;
		m.CameraMove = cam;
		m.op_sound = Blank("op_sound");
		Items(m, items);
		cam.takara_master = m;
		return m;
	}

	/// <summary>
	/// Sets the fields o_item1..o_item8 of a script to the room items.
	/// </summary>
	static void Items(object script, GameObject[] items)
	{
		for (int n = 1; n <= 8; n++) script.GetType().GetField("o_item" + n).SetValue(script, items[n - 1]);
	}

	/// <summary>
	/// A room item: it can be dragged on a spring, lands and keeps its place, and its tap target
	/// "o_itemN(Clone)_pos" follows it.
	/// </summary>
	static GameObject RoomItem(int n)
	{
		GameObject item = Host.Prefab("o_item" + n);
		Add<Rigidbody>(item);
		Host.Box<BoxCollider>(item, 0.4f, 0.4f, 0.4f);
		Host.Box<SphereCollider>(item, 0.6f, 0.6f, 0.6f, true);
		takara_item_obj obj = Add<takara_item_obj>(item);
		GameObject drag = Host.Prefab("drag_obj");
		Add<SpringJoint>(drag).spring = 40;
		obj.drag_obj = drag;
		obj.eff_pos = Obj("eff_pos", item).transform;
		obj.eff_pos.localPosition = new Vector3(0, 0.3f, 0);
		obj.item3_eff = Blank("item3_eff");
		obj.op_sound = Blank("op_sound");
		obj.op_sound2 = Blank("op_sound2");
		obj.op_sound3 = Blank("op_sound3");
		obj.op_sound4 = Blank("op_sound4");
		obj.op_sound5 = Blank("op_sound5");
		// The tap target floats above the item, over the granny's head when she uses it.
		GameObject target = Obj("o_item" + n + "(Clone)_pos", item);
		Host.Box<BoxCollider>(target, 0.4f, 0.3f, 0.4f, true);
		Add<item7_touch>(target);
		GameObject above = Obj("pos", item);
		above.transform.localPosition = new Vector3(0, 1.6f, 0);
		Add<item1>(target).oya = above;
		if (n == 3)
		{
			Add<item3>(item).eff = Obj("eff", item, false);
		}
		else if (n == 6)
		{
			Add<Animator>(item);
			item4 wheel = Add<item4>(item);
			wheel.text_all = Obj("text_all", item);
			for (int i = 0; i < 8; i++) Add<TextMesh>(Obj("prize" + i, wheel.text_all));
			wheel.item_s4 = Blank("item_s4");
			wheel.item_s4_2 = Blank("item_s4_2");
		}
		else if (n == 7)
		{
			GameObject cannon = Obj("item07_m", item);
			cannon.transform.localPosition = new Vector3(0, 0.4f, 0);
			Host.Box<BoxCollider>(cannon, 0.5f, 0.5f, 0.5f);
			Add<Animator>(cannon);
			item5_mot m = Add<item5_mot>(cannon);
			m.p_obj = item;
			m.eff_pos = Obj("eff_pos", cannon);
			m.taihou_eff = Blank("taihou_eff");
			m.v_se = Blank("v_se");
		}
		else if (n == 8)
		{
			Add<item8>(item);
		}
		return item;
	}

	/// <summary>
	/// The grandpa, and jiji_yobidashi, whose overlay jiji_g1 follows his Hips.
	/// </summary>
	static void Grandpa()
	{
		GameObject jiji = Obj("jiji");
		jiji.tag = "jiji_main";
		Host.Place(jiji, -2.5f, 0, -1);
		GameObject hips = Obj("Hips", jiji);
		hips.transform.localPosition = new Vector3(0, 0.9f, 0);
		Host.Box<BoxCollider>(hips, 0.3f, 0.3f, 0.3f);
		GameObject overlay = Host.Prefab("jiji_g1");
		Add<Animator>(overlay);
		jiji_pos follow = Add<jiji_pos>(overlay);
		follow.jiji_mot1 = Add<jiji_mot1>(overlay);
		Add<jiji_yobidashi>(Obj("jiji_yobidashi")).jiji_g1 = overlay;
	}

	/// <summary>
	/// The speech bubbles: hukidashi_m makes one of h01..h08 ("hukidashi_topN") over the speaker.
	/// </summary>
	static void Bubbles()
	{
		hukidashi_m m = Add<hukidashi_m>(Obj("hukidashi_m"));
		Add<AudioSource>(m.gameObject).clip = new AudioClip();
		for (int n = 1; n <= 8; n++)
		{
			GameObject bubble = Host.Prefab("hukidashi_top" + n);
			Add<Animator>(bubble);
			Obj("hu_scal", bubble);
			GameObject[] lines = { Obj("s_1", bubble, false), Obj("s_2", bubble, false), Obj("s_3", bubble, false), Obj("s_4", bubble, false) };
			if (n == 6)
			{
				hukidashi_t6 t6 = Add<hukidashi_t6>(bubble);
				t6.s_1 = lines[0];
				t6.s_2 = lines[1];
				t6.s_3 = lines[2];
				t6.s_4 = lines[3];
			}
			else
			{
				hukidashi_t t = Add<hukidashi_t>(bubble);
				t.s_1 = lines[0];
				t.s_2 = lines[1];
				t.s_3 = lines[2];
				t.s_4 = lines[3];
				t.bgm = Blank("bgm");
			}
			typeof(hukidashi_m).GetField("h0" + n).SetValue(m, bubble);
		}
	}

	/// <summary>
	/// The home's tutorial: the steps t1..t10 (tuto_maim_f0) and their pointing hands.
	/// </summary>
	static void Tutorial()
	{
		tuto_m m = Add<tuto_m>(Obj("tuto_m"));
		m.s_se = Blank("s_se");
		for (int n = 1; n <= 10; n++)
		{
			GameObject step = Obj("t" + n, m.gameObject, false);
			Add<Animator>(step);
			tuto_maim_f0 f = Add<tuto_maim_f0>(step);
			f.tuto_m = m;
			f.s_se = Blank("s_se");
			typeof(tuto_m).GetField("t" + n).SetValue(m, step);
		}
		Hands(m);
	}
}
