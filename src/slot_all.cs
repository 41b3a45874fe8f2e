/*
 * Tracks which of three equipment slots is selected, showing the two objects of that slot and
 * hiding the other four, and holds w_rock, a lock that slot_s sets when it opens a price window
 * and checks before handling any click. sentak_panel asks all ten item buttons to refresh their
 * equipped markers.
 */
using UnityEngine;

public class slot_all : MonoBehaviour {
	public int sentaku_sl;

	public GameObject sentaku1;
	public GameObject sentaku2;
	public GameObject sentaku3;

	public GameObject sentaku_m1;
	public GameObject sentaku_m2;
	public GameObject sentaku_m3;

	public GameObject no_sentaku2;
	public GameObject no_sentaku3;

	/// <summary>
	/// While nonzero, every slot_s click is ignored.
	/// </summary>
	public int w_rock;


	score_t score;


	public slot_s s_take1;
	public slot_s s_take2;
	public slot_s s_take3;
	public slot_s s_take4;
	public slot_s s_take5;
	public slot_s s_take6;
	public slot_s s_take7;
	public slot_s s_take8;
	public slot_s s_take9;
	public slot_s s_take10;

	// Use this for initialization
	void Start ( ) {
		// Selects the first slot before the score lookup, since showing a slot does not use it.
		sentaku_sl = 0;
		sentaku_slot ();
		score = GameObject.Find ("score").GetComponent<score_t> ();

	}

	//sentak_panel

	public void sentak_panel(){
	
		s_take1.s_keisan ();s_take2.s_keisan ();s_take3.s_keisan ();s_take4.s_keisan ();s_take5.s_keisan ();s_take6.s_keisan ();s_take7.s_keisan ();s_take8.s_keisan ();s_take9.s_keisan ();s_take10.s_keisan ();
	
	}





/// <summary>
/// Values other than 0, 1 and 2 leave all six objects as they were.
/// </summary>
public void sentaku_slot(){
		if (sentaku_sl == 0) {
						sentaku1.SetActive (true);
						sentaku_m1.SetActive (true);
						sentaku2.SetActive (false);
						sentaku_m2.SetActive (false);
						sentaku3.SetActive (false);
						sentaku_m3.SetActive (false);
			
				} else if (sentaku_sl == 1) {
						sentaku1.SetActive (false);
						sentaku_m1.SetActive (false);
						sentaku2.SetActive (true);
						sentaku_m2.SetActive (true);
						sentaku3.SetActive (false);
						sentaku_m3.SetActive (false);
				} else if (sentaku_sl == 2) {
						sentaku1.SetActive (false);
						sentaku_m1.SetActive (false);
						sentaku2.SetActive (false);
						sentaku_m2.SetActive (false);
						sentaku3.SetActive (true);
						sentaku_m3.SetActive (true);
				}
}

	// Update is called once per frame
	void Update () {
	
	
	
	
	}
	
}
