using UnityEngine;

/// <summary>
/// The granny's controller. A press on one of her bones lifts her (mochiage) while main_tuto_rock
/// is 1 and the chest is closed, and she follows the pointer; let go, she becomes a ragdoll through
/// release_syori. The ragdoll carries this script too: once return_model sees her land it sets
/// rot_f_f (she is set upright), and 1.5 s later basestate_flag (she goes back to her base state,
/// which takes a second, in which no item is handed to her). An item handed over by
/// takara_item_obj (item_mode_b 1) makes her walk to item_pos and use it (item_mode_b 2) until its
/// timer runs out or the item ends its use.
/// </summary>
public class DragRigidbody : MonoBehaviour {

	public GameObject item_eff;
	public Transform item_eff_pos;
	public Vector3 item_pos;
	public Vector3 score_scal;
	public bool basestate_flag;
	public bool foot_walk_f;
	public bool mochiage;
	public bool r_l;
	public bool rot_f_f;
	public bool walking_tra;
	public int c_mochi;
	public int item4_posfix;
	public int item_mot;
	public int score_color;
	public int zpow;

	// The floating score text, and the use timers: ochi_item_t, ochi_item_t_i5 for the cannon
	// (item 7), ochi_item_t_i7 for the return item (item 8).
	public GameObject score_text;
	public GameObject item_t;
	public GameObject item_t5;
	public GameObject item_t7;

	score_t score;
	Animator anim;
	RagdollHelper RagdollHelper;
	takara_master takara_master;
	hukidashi_m hukidashi_m;
	CameraMove CameraMove;

	bool modori;

	//使っているアイテム
	int tukai;
	GameObject timer;
	GameObject eff_i;
	int item4_kaisu;

	//骨
	Transform Hips;
	Transform[] bones;
	Vector3[] bone_pos;
	Quaternion[] bone_rot;

	Ray ray;
	RaycastHit hit;
	float zpos;
	Vector3 offset;

	void Awake () {
		anim = GetComponent<Animator> ();
		RagdollHelper = GetComponent<RagdollHelper> ();
		// The standing pose, taken before a ragdoll copy is posed, to set her upright again.
		Hips = transform.Find ("Hips");
		bones = Hips.gameObject.GetComponentsInChildren<Transform> ();
		bone_pos = new Vector3[bones.Length];
		bone_rot = new Quaternion[bones.Length];
		for (int i = 0; i < bones.Length; i++) {
			bone_pos [i] = bones [i].localPosition;
			bone_rot [i] = bones [i].localRotation;
		}
	}

	void Start () {
		score = GameObject.Find ("score").GetComponent<score_t> ();
		takara_master = GameObject.Find ("takara").GetComponent<takara_master> ();
		hukidashi_m = GameObject.Find ("hukidashi_m").GetComponent<hukidashi_m> ();
		CameraMove = GameObject.Find ("camera_maneger").GetComponent<CameraMove> ();
		// A granny in the room stands; a ragdoll just made by RagdollGenerator (retarn_state
		// still set) falls limp.
		RagdollHelper.ragdolled = GetComponent<return_model> ().retarn_state;
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Mouse0) && score.main_tuto_rock == 1 && !score.takara_open && score.item_mode_b == 0 && !RagdollHelper.ragdolled) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 500) && hit.collider.transform.root == transform && hone (hit.collider.name)) {
				mochiage = true;
				// She is held at the depth she was grabbed at, by the point that was grabbed.
				zpos = Camera.main.transform.position.z - transform.position.z;
				offset = transform.position - ray.GetPoint (zpos);
				anim.Play ("mochiage");
			}
		}

		if (mochiage) {
			if (Input.GetKey (KeyCode.Mouse0)) {
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				transform.position = ray.GetPoint (zpos) + offset;
			} else {
				mochiage = false;
				//手で離した
				c_mochi = 1;
				release_syori ();
			}
		}

		if (rot_f_f) {
			rot_f_f = false;
			okiagari ();
		}

		if (basestate_flag && !modori) {
			modori = true;
			kihon ();
		}

		// Handed an item: she walks to it on her feet.
		if (score.item_mode_b == 1 && !walking_tra && !RagdollHelper.ragdolled) {
			walking_tra = true;
			foot_walk_f = true;
			anim.Play ("walk");
		}
		if (walking_tra) {
			aruku ();
		}
	}

	/// <summary>
	/// A step toward item_pos along the floor, turning to it; there she uses the item.
	/// </summary>
	void aruku(){
		Vector3 to = new Vector3 (item_pos.x, transform.position.y, item_pos.z);
		float dis = Vector3.Distance (transform.position, to);
		if (dis < 0.05f) {
			transform.position = to;
			walking_tra = false;
			foot_walk_f = false;
			tukau ();
			return;
		}
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (to - transform.position), Time.deltaTime * 5);
		float step = Time.deltaTime * 1.2f;
		transform.position = step < dis ? transform.position + (to - transform.position).normalized * step : to;
	}

	/// <summary>
	/// She uses the item item_mot: it is held (state 4), she plays its motion and says its line,
	/// the item does its own part, and a timer ends the use after 40 s. A tap on the item's
	/// "_pos" target ends it early (item7_touch).
	/// </summary>
	void tukau(){
		tukai = item_mot;
		score.item_mode_b = 2;
		// A second into the use another item can be handed over instead.
		score.item_mo ();
		takara_master.charas [tukai - 1] = 4;
		anim.Play ("item" + tukai);
		transform.rotation = Quaternion.Euler (0, 0, 0);

		GameObject obj = GameObject.Find ("o_item" + tukai + "(Clone)");
		GameObject target = GameObject.Find ("o_item" + tukai + "(Clone)_pos");
		if (target != null) {
			target.GetComponent<item7_touch> ().hit_mode = true;
		}
		// Only item 5 hands over an effect, so it is spent with this use.
		if (item_eff != null) {
			eff_i = Instantiate (item_eff);
			eff_i.transform.position = item_eff_pos.position;
			item_eff = null;
		}

		if (tukai == 1) {
			hukidashi_m.huki1 ();
		} else if (tukai == 2) {
			hukidashi_m.huki2 ();
		} else if (tukai == 3) {
			obj.GetComponent<item3> ().eff_on ();
			hukidashi_m.huki3 ();
		} else if (tukai == 4) {
			hukidashi_m.huki4 ();
		} else if (tukai == 5) {
			hukidashi_m.huki5 ();
		} else if (tukai == 6) {
			//車輪
			item4_kaisu = 0;
			obj.GetComponent<item4> ().kaiten_i4 ();
			hukidashi_m.h_6on ();
		} else if (tukai == 7) {
			// The cannon says its own line (huki7); what it returns is how she will be shot.
			c_mochi = GameObject.Find ("item07_m").GetComponent<item5_mot> ().syoujyun (r_l ? 1 : 0);
		} else if (tukai == 8) {
			hukidashi_m.huki8 ();
		}

		if (tukai == 7) {
			timer = Instantiate (item_t5);
		} else if (tukai == 8) {
			timer = Instantiate (item_t7);
		} else {
			timer = Instantiate (item_t);
		}
	}

	/// <summary>
	/// The bones CameraMove follows her by.
	/// </summary>
	bool hone(string name){
		return name == "Hips" || name == "Spine1" || name == "LeftLeg" || name == "RightLeg" || name == "LeftUpLeg" || name == "RightUpLeg" || name == "Head";
	}

	/// <summary>
	/// She has landed: set upright on the floor below where her hips came down, and kept still
	/// until she gets up.
	/// </summary>
	void okiagari(){
		Vector3 p = Hips.position;
		foreach (Rigidbody rb in gameObject.GetComponentsInChildren<Rigidbody> ()) {
			rb.velocity = Vector3.zero;
			rb.isKinematic = true;
		}
		transform.position = new Vector3 (p.x, 0, p.z);
		transform.rotation = Quaternion.Euler (0, 0, 0);
		for (int i = 0; i < bones.Length; i++) {
			bones [i].localPosition = bone_pos [i];
			bones [i].localRotation = bone_rot [i];
		}
		anim.Play ("fw");
	}

	/// <summary>
	/// Back to her base state: the idle pose, ready to be lifted again, and a second later ready
	/// to be handed an item. The tutorial's first throw (main_tuto 1) moves it on to 2.
	/// </summary>
	void kihon(){
		anim.Play ("idle");
		mochiage = false;
		c_mochi = 0;
		if (score.main_tuto == 1) {
			score.main_tuto = 2;
		}
		Invoke ("kihon_f", 1.0f);
	}

	void kihon_f(){
		basestate_flag = false;
		modori = false;
	}

	/// <summary>
	/// She becomes a ragdoll, launched as c_mochi says (RagdollGenerator's cases; zpow is case 0's
	/// push), and this standing model leaves the scene.
	/// </summary>
	public void release_syori(){
		mochiage = false;
		if (score.item_mode_b != 0) {
			item_mot_flo ();
		}
		GetComponent<RagdollGenerator> ().Generate (transform, transform.position, zpow, c_mochi);
		Destroy (gameObject);
	}

	/// <summary>
	/// Her line closes: the wheel's floats off, kept for its next ride (h_6on), any other says its
	/// last words and goes (h_42).
	/// </summary>
	public void de_fuk(){
		if (tukai == 6) {
			hukidashi_m.h_6off ();
		} else {
			hukidashi_m.h_42 ();
		}
	}

	/// <summary>
	/// Back from the item motion to her idle pose.
	/// </summary>
	public void fw_modoshi(){
		if (this != null) {
			anim.Play ("idle");
		}
	}

	/// <summary>
	/// The item she was using stops being used: her line closes, its timer and return target go,
	/// and it is back in the room (state 2). A new item may already be handed over, so the use's
	/// flags stay. The wheel and the cannon call this after she has been launched, when this model
	/// is gone.
	/// </summary>
	public void mot_item_modoshi(){
		if (tukai > 0) {
			de_fuk ();
		}
		if (timer != null) {
			// Switched off first, so the timer does not run again in this frame.
			timer.SetActive (false);
			Destroy (timer);
		}
		GameObject target = GameObject.Find ("o_item" + tukai + "(Clone)_pos");
		if (target != null) {
			target.GetComponent<item7_touch> ().hit_mode = false;
		}
		if (tukai > 0 && takara_master.charas [tukai - 1] == 4) {
			takara_master.charas [tukai - 1] = 2;
		}
		tukai = 0;
		fw_modoshi ();
	}

	/// <summary>
	/// The use is over: the motion is off, the item and its flags are free, and she goes back to
	/// her base state (so the tap that ended the use does not hand the item over again). The
	/// tutorial's first use (main_tuto 11) moves it on to 12.
	/// </summary>
	public void item_mot_flo(){
		mot_item_modoshi ();
		item_mot = 0;
		walking_tra = false;
		foot_walk_f = false;
		basestate_flag = true;
		score.item_mode_b = 0;
		score.item_lock = 0;
		score.obj_mot_end = false;
		CameraMove.cansel_cam ();
		if (score.main_tuto == 11) {
			score.main_tuto = 12;
		}
	}

	/// <summary>
	/// Item 3's end: its effect goes off.
	/// </summary>
	public void item3_modoshi(){
		GameObject obj = GameObject.Find ("o_item3(Clone)");
		if (obj != null) {
			obj.GetComponent<item3> ().eff.SetActive (false);
		}
		item_mot_flo ();
	}

	/// <summary>
	/// The ends of the cannon (item 7: it can no longer be fired) and of the return item (item 8:
	/// it turns back).
	/// </summary>
	public void item7_modoshi(){
		if (tukai == 7) {
			GameObject.Find ("item07_m").GetComponent<item5_mot> ().col_fal ();
		} else if (tukai == 8) {
			GameObject.Find ("o_item8(Clone)").GetComponent<item8> ().modori = 1;
		}
		item_mot_flo ();
	}

	/// <summary>
	/// A score text floating up from her, and the points added to the total gold.
	/// </summary>
	public void i_score(int score, string text, Vector3 scale, int color){
		GameObject t = Instantiate (score_text);
		t.transform.position = Hips.position;
		t.transform.localScale = scale;
		TextMesh label = t.GetComponent<TextMesh> ();
		label.text = text;
		label.color = color == 1 ? new Color (1, 0.8f, 0, 1) : Color.white;
		this.score.gold_t = this.score.gold_t + score;
		PlayerPrefs.SetInt ("gold_t", this.score.gold_t);
	}

	/// <summary>
	/// Called every physics step while the wheel slows: riding it pays 1 gold every 20 steps.
	/// </summary>
	public void score_item4h(){
		item4_kaisu = item4_kaisu + 1;
		if (item4_kaisu % 20 == 0) {
			i_score (1, "+1", new Vector3 (0.2f, 0.15f, 0.2f), 0);
		}
	}

	/// <summary>
	/// Being shot from the cannon pays 10 gold.
	/// </summary>
	public void score_item5h(){
		i_score (10, "+10", new Vector3 (0.4f, 0.3f, 0.4f), 1);
	}
}
