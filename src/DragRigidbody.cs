using UnityEngine;

/// <summary>
/// The granny's controller. A press on one of her bones lifts her (mochiage) while main_tuto_rock
/// is 1 and the chest is closed, and she follows the pointer; let go, she becomes a ragdoll through
/// release_syori. The ragdoll carries this script too: once return_model sees her land it sets
/// rot_f_f (she is set upright), and 1.5 s later basestate_flag (she is back in her base state).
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

	score_t score;
	Animator anim;
	RagdollHelper RagdollHelper;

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

		if (basestate_flag) {
			basestate_flag = false;
			kihon ();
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
	/// Back on her feet: the idle pose, ready to be lifted again. The tutorial's first throw
	/// (main_tuto 1) moves it on to 2.
	/// </summary>
	void kihon(){
		anim.Play ("idle");
		mochiage = false;
		c_mochi = 0;
		if (score.main_tuto == 1) {
			score.main_tuto = 2;
		}
	}

	/// <summary>
	/// She becomes a ragdoll, launched as c_mochi says (RagdollGenerator's cases; zpow is case 0's
	/// push), and this standing model leaves the scene.
	/// </summary>
	public void release_syori(){
		mochiage = false;
		GetComponent<RagdollGenerator> ().Generate (transform, transform.position, zpow, c_mochi);
		Destroy (gameObject);
	}

	public void de_fuk(){
	}
	public void fw_modoshi(){
	}
	public void i_score(int score, string text, Vector3 scale, int color){
	}
	public void item3_modoshi(){
	}
	public void item7_modoshi(){
	}
	public void item_mot_flo(){
	}
	public void mot_item_modoshi(){
	}
	public void score_item4h(){
	}
	public void score_item5h(){
	}
}
