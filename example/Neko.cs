// The cat mode ("neko"; the scripts never name this scene): the camera looks from z 5.5 toward -z
// at the cat sitting at the middle of a floor whose top is y 0, facing the camera. Items are put
// down at z 1, in front of it.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The cat's bones under Hips: tagged baba (a tap or hold on them), and waist_n.
	/// </summary>
	static GameObject CatHips(GameObject cat, bool bodies)
	{
		// Hips sits 0.25 above the object it is made under. Each of its three child bones, and
		// Hips itself, gets a 0.2 box and a Rigidbody. The bodies are kinematic unless bodies is
		// true, so the standing cat (false) keeps its bones still while the ragdoll (true) lets
		// physics move them.
		GameObject hips = Obj("Hips", cat);
		hips.transform.localPosition = new Vector3(0, 0.25f, 0);
		foreach (var (name, x, y, z) in new[] { ("Head", 0f, 0.2f, 0.45f), ("Spine", 0f, 0.05f, 0.15f), ("waist_n", 0.25f, -0.05f, 0.35f) })
		{
			GameObject bone = Obj(name, hips);
			bone.transform.localPosition = new Vector3(x, y, z);
			// waist_n is the only bone left untagged, so only Head, Spine and Hips carry baba.
			if (name != "waist_n") bone.tag = "baba";
			Add<Rigidbody>(bone).isKinematic = !bodies;
			Host.Box<BoxCollider>(bone, 0.2f, 0.2f, 0.2f);
		}
		hips.tag = "baba";
		Add<Rigidbody>(hips).isKinematic = !bodies;
		Host.Box<BoxCollider>(hips, 0.2f, 0.2f, 0.2f);
		return hips;
	}

	/// <summary>
	/// Item n is the prefab o_item_n, with an underscore, unlike the room's o_itemN. Its item_o
	/// gets an Animator and two anchor points at local z -0.5 and -0.3.
	/// </summary>
	static GameObject CatItem(int n)
	{
		GameObject item = Host.Prefab("o_item_" + n);
		Add<Rigidbody>(item);
		Host.Box<BoxCollider>(item, 0.4f, 0.4f, 0.4f);
		item_o o = Add<item_o>(item);
		o.anim = Add<Animator>(item);
		o.item_pos = Obj("item_pos", item);
		o.item_pos.transform.localPosition = new Vector3(0, 0, -0.5f);
		o.item_pos2 = Obj("item_pos2", item);
		o.item_pos2.transform.localPosition = new Vector3(0, 0, -0.3f);
		o.dosun = Blank("dosun");
		o.soujiki = Blank("soujiki");
		// The name is built as "item_pos" + n + "2", so for n 6 it is item_pos62, 0.3 above the
		// item's origin.
		if (n == 6 || n == 7)
		{
			// Items 6 and 7 carry the cat on this spot.
			Obj("item_pos" + n + "2", item).transform.localPosition = new Vector3(0, 0.3f, 0);
		}
		return item;
	}

	static void Neko()
	{
		// Both cameras have field of view 35. The main one comes from Eye at height 0.7;
		// MainCamera2 sits on the manager's own object and is never placed.
		CameraMove2 cam = Add<CameraMove2>(Obj("camera_maneger"));
		cam.MainCamera = Eye(cam.gameObject, 0.7f);
		cam.MainCamera.fieldOfView = 35;
		cam.MainCamera2 = Add<Camera>(Obj("MainCamera2", cam.gameObject));
		cam.MainCamera2.fieldOfView = 35;
		cam.t_ui = Obj("t_ui");
		Add<UISprite>(cam.t_ui);
		cam.drag_obj = Host.Prefab("drag_obj");
		Add<SpringJoint>(cam.drag_obj);
		cam.item_se = Blank("item_se");
		cam.tuch_se = Blank("tuch_se");
		// The fields o_item1..o_item8 are filled by name through reflection. GetField returns null
		// for a name CameraMove2 lacks as a public field, so each of the eight must exist or
		// SetValue throws.
		for (int n = 1; n <= 8; n++) typeof(CameraMove2).GetField("o_item" + n).SetValue(cam, CatItem(n));

		// With 3.5, the walls stand at x -3.5 and 3.5, closer in than the room's 4.5.
		Floor(3.5f);

		// The ragdoll gets moving bodies (CatHips with true) and hip_yuka_col2 on its Hips. The
		// standing cat below names it as its RagdollGenerator2's ragdollPrefab.
		GameObject ragdoll = Host.Prefab("neko_rag");
		Add<Animator>(ragdoll);
		Add<RagdollHelper>(ragdoll);
		Add<return_model2>(ragdoll).vkou1 = Blank("vkou1");
		Add<hip_yuka_col2>(CatHips(ragdoll, true));
		Obj("body", ragdoll);

		GameObject cat = Host.Prefab("neko_m");
		Add<Animator>(cat);
		// The cat's own body is kinematic and has no gravity, so it stays where it sits until the
		// ragdoll takes over.
		Rigidbody body = Add<Rigidbody>(cat);
		body.isKinematic = true;
		body.useGravity = false;
		Host.Box<BoxCollider>(cat, 0.6f, 0.4f, 0.8f, false, 0.25f);
		Add<RagdollGenerator2>(cat).ragdollPrefab = ragdoll;
		neko1 n1 = Add<neko1>(cat);
		CatHips(cat, false);
		Obj("body", cat);
		n1.eff_pos1 = Obj("eff_pos1", cat);
		n1.eff_pos1.transform.localPosition = new Vector3(0, 0.6f, 0);
		n1.score_pos = Obj("score_pos", cat);
		n1.score_pos.transform.localPosition = new Vector3(0, 0.7f, 0.3f);
		n1.scoreTextTemplate = Host.Prefab("scoreTextTemplate");
		Add<TextMesh>(n1.scoreTextTemplate);
		Add<ScoreTextScript>(n1.scoreTextTemplate);
		// Every public GameObject field of neko1 that is still null after the wiring above gets a
		// blank named after the field. eff_pos1, score_pos and scoreTextTemplate were set first,
		// so they keep their own objects.
		foreach (System.Reflection.FieldInfo f in typeof(neko1).GetFields())
		{
			if (f.FieldType == typeof(GameObject) && f.GetValue(n1) == null) f.SetValue(n1, Blank(f.Name));
		}
		cam.neko_model_f = cat;

		tuto_m m = Add<tuto_m>(Obj("tuto_m"));
		m.s_se = Blank("s_se");
		// The cat tutorial's steps are t1..t9 plus t25 and t27. A name with no matching field on
		// tuto_m is skipped rather than failing, unlike in Hands, where every hand field must
		// exist.
		foreach (string name in new[] { "t1", "t2", "t25", "t27", "t3", "t5", "t6", "t7", "t8", "t9" })
		{
			// Each step starts inactive.
			GameObject step = Obj(name, m.gameObject, false);
			Add<Animator>(step);
			tuto_maim_f f = Add<tuto_maim_f>(step);
			f.tuto_m = m;
			f.s_se = Blank("s_se");
			System.Reflection.FieldInfo field = typeof(tuto_m).GetField(name);
			if (field != null) field.SetValue(m, step);
		}
		Hands(m);
		cam.tuto_m = m;
	}
}
