/*
 * Handles a tutorial panel. The first click plays a sound prefab and runs end_t. end_t sets the
 * Animator bool "end" for 0.05 seconds and, based on the panel's GameObject name, hides that
 * panel's hand through tuto_m or, for nt4, resets a pose. delete_o, which is private, also acts on
 * the panel's name: it chains to the next tutorial step or sets score_t lock flags, then destroys
 * the panel. Because every branch matches an object name, renaming a panel in the scene silently
 * drops its behaviour.
 */
using UnityEngine;

public class tuto_maim_f : MonoBehaviour {
	public tuto_m tuto_m;
	private bool ones;
	protected Animator anim;
	private score_t score_t;
	public GameObject s_se;
	private GameObject se_i;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		score_t = GameObject.Find("score").GetComponent <score_t>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void end_t(){
		anim.SetBool ("end", true);
		if (transform.name == "t3") {
			tuto_m.handt3_f ();
		} else if (transform.name == "t4") {
			tuto_m.handt4_f ();
		} else if (transform.name == "t7") {
			tuto_m.handt7_f ();
		} else if (transform.name == "t8") {
			tuto_m.handt8_f ();
		} else if (transform.name == "t9") {
			tuto_m.handt9_f ();
		}else if(transform.name == "nt4"){
			pose_f();
			score_t.n_ball_tuto = 100;
			PlayerPrefs.SetInt("n_ball_tuto",100);
		}
		Invoke ("end_f", 0.05f);
	}
	
	void pose_f(){
		// The pl component is looked up on the object named taisou_low each time this runs. No
		// reference is cached.
		pl pl_pose = GameObject.Find ("taisou_low").GetComponent<pl>();
		pl_pose.pose_f2 ();
	}

	void end_f(){
		anim.SetBool ("end", false);
	}

	void delete_o(){
		if (transform.name == "t1") {
			tuto_m.n2 ();
		} else if (transform.name == "t2") {
			score_t.tap_rock = 1;
		} else if(transform.name == "t25"){
			score_t.drag_rock = 1;
		}else if(transform.name == "t27"){
			score_t.mochiage_rock = 1;
		} else if(transform.name == "t3"){
			score_t.takara_rock = 1;
		} else if(transform.name == "t5"){
			score_t.takara_item_rock = 1;
		} else if (transform.name == "t7") {
			tuto_m.n8 ();
		} else if (transform.name == "t8") {
			tuto_m.n9 ();
		} else if (transform.name == "t9") {
			// Ending t9 sets every lock flag to 1, or to 2 for the s_takara flags. Each value is
			// written twice, once on score_t and once under a PlayerPrefs key of the same name, so
			// the two lists must stay in step. main_tuto is set to 1 here.
			score_t.rock_b = false;
			score_t.tap_rock = 1;
			score_t.drag_rock = 1;
			score_t.mochiage_rock = 1;
			score_t.takara_rock = 1;
			score_t.main_tuto = 1;
			score_t.takara_item_rock = 1;
			score_t.takara_base_rock=1;
			score_t.s_tap_rock = 1;
			score_t.s_drag_rock = 1;
			score_t.s_mochiage_rock = 1;
			score_t.s_takara_rock = 2;
			score_t.s_takara_item_rock = 2;
			score_t.s_takara_base_rock=2;
			PlayerPrefs.SetInt ("tap_rock", 1);
			PlayerPrefs.SetInt ("drag_rock", 1);
			PlayerPrefs.SetInt ("mochiage_rock", 1);
			PlayerPrefs.SetInt ("takara_rock", 1);
			PlayerPrefs.SetInt ("main_tuto",1);
			PlayerPrefs.SetInt ("takara_item_rock", 1);
			PlayerPrefs.SetInt ("takara_base_rock",1);
			PlayerPrefs.SetInt ("s_tap_rock", 1);
			PlayerPrefs.SetInt ("s_drag_rock", 1);
			PlayerPrefs.SetInt ("s_mochiage_rock", 1);
			PlayerPrefs.SetInt ("s_takara_rock", 2);
			PlayerPrefs.SetInt ("s_takara_item_rock", 2);
			PlayerPrefs.SetInt ("s_takara_base_rock",2);
		}else if(transform.name == "nt2"){
			pl pl_pose = GameObject.Find ("taisou_low").GetComponent<pl>();
			pl_pose.pose=false;
		}
		Destroy (gameObject);
	}

	void OnClick(){
		// The ones flag makes clicks after the first do nothing, so the sound and end_t run only
		// once per panel.
		if(!ones){
			ones = true;
			se_i = (GameObject)Instantiate (s_se);
			end_t ();
		}
	}

}
