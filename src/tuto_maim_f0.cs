/*
 * Panel script for the main tutorial. It uses the same flow as tuto_maim_f: a single click leads
 * to end_t, which hides the hand by panel name, and delete_o then chains a step and destroys the
 * panel. Its Update also watches score_t.main_tuto for the same even values that tuto_m.Update
 * checks. Whichever script runs first in a frame bumps the value to the next odd number, so every
 * other check of that value fails.
 */
using UnityEngine;

public class tuto_maim_f0 : MonoBehaviour {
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
		// On a 4, this script calls tuto_m.n4 and ends its own panel, which matches what tuto_m
		// does on the same value.
		if(score_t.main_tuto == 4){
			score_t.main_tuto = 5;
			tuto_m.n4();
			end_t();
		}
		if(score_t.main_tuto == 6){
			score_t.main_tuto = 7;
			end_t();
		}
		if (score_t.main_tuto == 10) {
			score_t.main_tuto = 11;
			end_t();
		}
		// As in tuto_m, 14 goes to 15 and is then bumped to 16 in the same call, which triggers
		// n7.
		if (score_t.main_tuto == 14) {
			score_t.main_tuto = 15;
			score_t.main_takara_rock = 0;
			end_t();
		}
		if(score_t.main_tuto == 15){
			score_t.main_tuto = 16;
			tuto_m.n7();
		}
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
		}else if (transform.name == "t10") {
			tuto_m.handt10_f ();
		}
		Invoke ("end_f", 0.05f);
	}
	
	void end_f(){
		anim.SetBool ("men", false);
	}
	
	void delete_o(){
		if (transform.name == "t1") {
			tuto_m.n2 ();
		} else if (transform.name == "t2") {
			// t2 sets main_tuto_rock, and n3 sets main_tuto to 1.
			score_t.main_tuto_rock = 1;
			tuto_m.n3 ();
		} else if(transform.name == "t7"){
			tuto_m.n8();
		} else if(transform.name == "t8"){
			tuto_m.n10();
		}else if(transform.name == "t10"){
			print("tuto_owari");
			score_t.main_tuto_rock = 1;
			score_t.main_takara_rock = 1;
			score_t.rock_b = false;
			score_t.main_tuto=100;
			PlayerPrefs.SetInt ("main_tuto",100);
			PlayerPrefs.SetInt ("main_tuto_rock",1);
			PlayerPrefs.SetInt ("main_takara_rock",1);
		}
		Destroy (gameObject);
	}
	
	void OnClick(){
		// A guard flag ensures repeated clicks cannot play the sound or run end_t twice.
		if(!ones){
			ones = true;
			se_i = (GameObject)Instantiate (s_se);
			end_t ();
		}
	}
}
