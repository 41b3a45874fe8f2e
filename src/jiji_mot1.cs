/*
 * Drives an Animator through short pulses: each public ..._t method sets a named bool parameter to
 * true, then uses Invoke to run its paired method 0.05 seconds later, which sets the bool back to
 * false. The bara methods set the Animator's overall playback speed instead. Start reads the
 * shared score_t from the object named "score" and may fire the nage and tre3 pulses straight
 * away. Requests reach this class through jiji_pos, which jiji_yobidashi calls.
 */
using UnityEngine;

public class jiji_mot1 : MonoBehaviour {
	protected Animator anim;
	private score_t score_t;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		score_t = GameObject.Find("score").GetComponent <score_t>();
		// The nage pulse fires at spawn whenever model_count_j is 2 or more, for example 2 or 5,
		// and is skipped for 0 or 1.
		if (score_t.model_count_j >= 2) {
			nage_t ();
		}
		// The scene check uses the active scene's name, so tre3 plays on spawn only in the scene
		// named full_baito3.
		if (Application.loadedLevelName == "full_baito3") {
			tre3_t ();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void fw_t(){
		anim.SetBool ("fw", true);
		// Invoke looks up the reset method by its string name, so renaming fw_f without changing
		// this string leaves "fw" stuck at true.
		Invoke ("fw_f", 0.05f);
	}

	void fw_f(){
		anim.SetBool ("fw", false);
	}

	public void item1_t(){
		// item1_t pulses the walk parameter rather than an item1 parameter, so on the Animator it
		// has the same effect as walk_t.
		walk_t ();
	}

	public void item3_t(){
		anim.SetBool ("item3", true);
		Invoke ("item3_f", 0.05f);
	}
	
	void item1_f(){
		anim.SetBool ("item1", false);
	}
	
	void item3_f(){
		anim.SetBool ("item3", false);
	}

	public void bara1(){
		// anim.speed scales every state of this Animator, and bara1 to bara5 set it to 2x through
		// 6x. Nothing in this class sets it back to 1.
		anim.speed = 2.0f;
	}
	public void bara2(){
		anim.speed = 3.0f;
	}
	public void bara3(){
		anim.speed = 4.0f;
	}
	public void bara4(){
		anim.speed = 5.0f;
	}
	public void bara5(){
		anim.speed = 6.0f;
	}

	public void nage_t(){
		anim.SetBool ("nage", true);
		Invoke ("nage_f", 0.05f);
	}
	
	void nage_f(){
		anim.SetBool ("nage", false);
	}
	
	public void walk_t(){
		anim.SetBool ("walk", true);
		Invoke ("walk_f", 0.05f);
	}
	
	void walk_f(){
		anim.SetBool ("walk", false);
	}

	public void abare_t(){
		anim.SetBool ("abare", true);
		Invoke ("abare_f", 0.05f);
	}
	
	void abare_f(){
		anim.SetBool ("abare", false);
	}
	
	public void item7_r_t(){
		anim.SetBool ("item7_r", true);
		Invoke ("item7_r_f", 0.05f);
	}
	
	void item7_r_f(){
		anim.SetBool ("item7_r", false);
	}
	
	public void item7_l_t(){
		anim.SetBool ("item7_l", true);
		Invoke ("item7_l_f", 0.05f);
	}
	
	void item7_l_f(){
		anim.SetBool ("item7_l", false);
	}
	
	public void item8_t(){
		anim.SetBool ("item8", true);
		Invoke ("item8_f", 0.05f);
	}
	
	void item8_f(){
		anim.SetBool ("item8", false);
	}
	
	public void item2_l_t(){
		anim.SetBool ("item2_l", true);
		Invoke ("item2_l_f", 0.05f);
	}
	
	void item2_l_f(){
		anim.SetBool ("item2_l", false);
	}
	
	public void item2_abare_t(){
		anim.SetBool ("item2_abare", true);
		// The Invoke string names item2_abare_ff, so this string and the method name below must
		// change together.
		Invoke ("item2_abare_ff", 0.05f);
	}
	
	void item2_abare_ff(){
		anim.SetBool ("item2_abare", false);
	}

	public void item2_r_t(){
		anim.SetBool ("item2_r", true);
		Invoke ("item2_r_f", 0.05f);
	}
	
	void item2_r_f(){
		anim.SetBool ("item2_r", false);
	}

	public void item5_t(){
		anim.SetBool ("item5", true);
		Invoke ("item5_f", 0.05f);
	}
	
	void item5_f(){
		anim.SetBool ("item5", false);
	}

	public void tre3_t(){
		anim.SetBool ("tre3", true);
		Invoke ("tre3_f", 0.05f);
	}
	
	void tre3_f(){
		anim.SetBool ("tre3", false);
	}
}
