/*
 * Steps the same kind of three-bubble loop, but it is driven by flags that other code sets. Update
 * consumes huki_on by calling hyouji, which moves s_1 to s_2 to s_3 and back to s_1. It consumes
 * del_on by calling flo1_t to set the Animator's flo1. res and res_f toggle the restart flag, and
 * h_4t hides the three bubbles and shows s_4.
 */
using UnityEngine;

public class hukidashi_t6 : MonoBehaviour {
	
	public GameObject s_1;
	public GameObject s_2;
	public GameObject s_3;
	public GameObject s_4;

	protected Animator anim;

	int count;

	public bool huki_on;

	public bool del_on;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();

	}

	void Update(){

		if (huki_on) {
			// Clearing the flag before acting means one set gives one step, not one step per
			// frame.
			huki_on=false;
			hyouji ();
		}	
		if (del_on) {
			del_on=false;
			flo1_t ();
		}    

	}	
		/// <summary>
		/// anim is assigned in Start, so res and res_f need Start to have run first.
		/// </summary>
		public void res(){
		anim.SetBool ("restart", true);
	}
	public void res_f(){
		
		anim.SetBool ("restart", false);
	}

	void flo1_t(){

		anim.SetBool ("flo1", true);

	}

	void flo1_f(){


		anim.SetBool ("flo1", false);

	}
		
	void hyouji(){
		// Any count outside 0 to 2 does nothing, because only h_1 to h_3 change it.
		if (count == 0) {

			h_1 ();

		} else if (count == 1) {
	
			h_2 ();

		} else if (count == 2) {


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

	public void h_4t(){

		CancelInvoke ("flo1_t");

		s_1.SetActive (false);

		s_2.SetActive (false);

		s_3.SetActive (false);

		s_4.SetActive (true);

		anim.SetBool ("hu4", true);

	}

	void h_4f(){

		anim.SetBool ("hu4", false);

	}
}
