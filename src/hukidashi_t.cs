/*
 * Cycles three speech bubbles s_1, s_2 and s_3 in a loop and can swap all of them for a fourth,
 * s_4. Start shows s_1, schedules flo1_t after voi1 seconds and spawns a bgm copy if one is set.
 * hyouji reads count, schedules the next flo1_t and calls h_1, h_2 or h_3 to move to the next
 * bubble. h_4t cancels any pending flo1_t, hides the three bubbles and shows s_4 with the
 * Animator's hu4 flag.
 */
using UnityEngine;

public class hukidashi_t : MonoBehaviour {

	public GameObject s_1;
	public GameObject s_2;
	public GameObject s_3;
	public GameObject s_4;


	protected Animator anim;
	public GameObject bgm;

	private GameObject bgm_i;

	/// <summary>
	/// Index of the visible bubble: 0 for s_1, 1 for s_2, 2 for s_3. hyouji reads it and h_1 to h_3
	/// set the next value.
	/// </summary>
	int count;


	public float voi1 = 3.0f;
	public float voi2 = 5.0f;
	public float voi3 = 5.0f;
	public float voi4 = 5.0f;

	// Use this for initialization
	void Start () {

		anim = GetComponent<Animator>();

		s_1.SetActive (true);

		Invoke ("flo1_t", voi1);

		count = 0;

		if(bgm==null){
			
		}else{

			// bgm_i keeps the spawned copy so bgm_des can destroy it, and it stays null when no
			// bgm is assigned.
			bgm_i = (GameObject)Instantiate (bgm) as GameObject;

		}


	}

	void flo1_t(){

		anim = GetComponent<Animator>();

		anim.SetBool ("flo1", true);

	}

	void flo1_f(){
		anim = GetComponent<Animator>();

		anim.SetBool ("flo1", false);

	}

	void hyouji(){
		if (count == 0) {
			
			// The delay depends on the current index. For example, count 0 schedules flo1_t after
			// voi2 (5 s by default) and then switches from s_1 to s_2.
			Invoke ("flo1_t", voi2);
			h_1 ();

		} else if (count == 1) {
			Invoke ("flo1_t", voi3);

			h_2 ();

		} else if (count == 2) {

			Invoke ("flo1_t", voi4);

			h_3 ();

		}

	}

	void h_1(){

		count = 1;
		s_1.SetActive (false);
		s_2.SetActive (true);

	}

	void h_2(){

		count = 2;
		s_2.SetActive (false);
		s_3.SetActive (true);


	}

	void h_3(){
		count = 0;
		s_3.SetActive (false);
		s_1.SetActive (true);


	}

	public void bgm_des(){

		Destroy (bgm_i);
	}


	public void h_4t(){

		// Cancelling first keeps a flo1_t scheduled by hyouji from setting flo1 after s_4 has
		// taken over.
		CancelInvoke ("flo1_t");

		s_1.SetActive (false);

		s_2.SetActive (false);

		s_3.SetActive (false);
		anim = GetComponent<Animator>();

		s_4.SetActive (true);

		anim.SetBool ("hu4", true);

	}

	void h_4f(){
		
		anim = GetComponent<Animator>();

		anim.SetBool ("hu4", false);

	}

}
