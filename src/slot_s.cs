/*
 * One script serves both the three equipment slot buttons, named slot1 to slot3, and the ten item
 * buttons, named s_take1 to s_take10, choosing its behaviour by GameObject name. For a slot,
 * s_keisan reads the matching soubi value from score_t and shows one of the models sp1 to sp10, or
 * no_sentaku when the slot is empty; for an item button, a coroutine marks whether and in which
 * slot that item is equipped. OnClick, ignored while slot_all.w_rock is set, plays a sound and
 * then either selects a slot or opens the price window and sets the lock.
 */
using UnityEngine;
using System.Collections;

public class slot_s : MonoBehaviour {
	public GameObject sp1;
	public GameObject sp2;
	public GameObject sp3;
	public GameObject sp4;
	public GameObject sp5;
	public GameObject sp6;
	public GameObject sp7;
	public GameObject sp8;
	public GameObject sp9;
	public GameObject sp10;
	public GameObject no_sentaku;
	score_t score;
	public slot_all slot_all;


	// Use this for initialization
	void Start () {
	

		score = GameObject.Find ("score").GetComponent<score_t> ();
		// Refreshes once on start so the button shows the saved state at once.
		s_keisan ();

	}

	//s_keisan

	public void s_keisan(){
		// Looks the score object up again so the method also works when slot_all.sentak_panel
		// calls it before this Start has run.
		score = GameObject.Find ("score").GetComponent<score_t> ();

		// The GameObject name picks the role, so button objects must keep these exact names; any
		// other name does nothing.
		if (this.transform.name == "slot1") {
						moderu_keisan (score.soubi1);
				} else if (this.transform.name == "slot2") {
						moderu_keisan (score.soubi2);
				} else if (this.transform.name == "slot3") {
						moderu_keisan (score.soubi3);
				} else if (this.transform.name == "s_take1") {
						StartCoroutine (soubi_s (1));
				} else if (this.transform.name == "s_take2") {
						StartCoroutine (soubi_s (2));
				} else if (this.transform.name == "s_take3") {
						StartCoroutine (soubi_s (3));
				} else if (this.transform.name == "s_take4") {
						StartCoroutine (soubi_s (4));
				} else if (this.transform.name == "s_take5") {
						StartCoroutine (soubi_s (5));
				} else if (this.transform.name == "s_take6") {
						StartCoroutine (soubi_s (6));
				} else if (this.transform.name == "s_take7") {
						StartCoroutine (soubi_s (7));
				} else if (this.transform.name == "s_take8") {
						StartCoroutine (soubi_s (8));
				} else if (this.transform.name == "s_take9") {
						StartCoroutine (soubi_s (9));
				}else if (this.transform.name == "s_take10") {
					StartCoroutine (soubi_s (10));
				}
	}



	//soubi_s


	public GameObject soubi_t;
	public UILabel slot_no;

	
	/// <summary>
	/// Checks slots one, two and three in order; the first slot holding syurui shows soubi_t with
	/// that slot number and stops, each miss hides it and clears the label. With soubi1 4 and
	/// soubi2 2, syurui 2 misses slot one, then shows 2.
	/// </summary>
	IEnumerator soubi_s(int syurui)
	{

		bool swtch = false;
		// The loop body runs at most once: it either breaks on a match or ends with swtch set
		// after the three checks.
		while(!swtch){
		
			if (score.soubi1 == syurui) {
				soubi_t.SetActive(true);
				slot_no.text = "1";				
				break;
			}else {
				soubi_t.SetActive(false);
				slot_no.text = string.Empty;
				
			}
			
			if (score.soubi2 == syurui) {
				soubi_t.SetActive(true);
				slot_no.text = "2";				
				break;
			}else {
				soubi_t.SetActive(false);
				slot_no.text = string.Empty;
				
			}
			
			if (score.soubi3 == syurui) {
				soubi_t.SetActive(true);
				slot_no.text = "3";	
				break;
			}else {
				soubi_t.SetActive(false);
				slot_no.text = string.Empty;
				
			}
			
			swtch = true;
		}
		// All the work happens before this first yield, so StartCoroutine updates the marker
		// within the s_keisan call.
		yield return 0;


	}






	/// <summary>
	/// Maps a slot value to the model to show: 0 shows no_sentaku with every model hidden, 1 to 10
	/// pass that model first and the others after, in an order that does not matter since all of
	/// them get hidden; other values change nothing.
	/// </summary>
	void moderu_keisan(int soubi){
		print ("t_nameaaa+"+this.transform.name+"+++"+soubi);

		if (soubi == 0) {
			model_hyouji (sp1, sp2, sp3, sp4, sp5, sp6, sp7, sp8, sp9, sp10 ,0);
		} else if (soubi == 1) {
			model_hyouji (sp1, sp2, sp3, sp4, sp5, sp6, sp7, sp8, sp9, sp10 ,1);
		} else if (soubi == 2) {
						model_hyouji (sp2, sp1, sp3, sp4, sp5, sp6, sp7, sp8, sp9, sp10,1);
		} else if (soubi == 3) {
				model_hyouji (sp3, sp1, sp2, sp4, sp5, sp6, sp7, sp8, sp9, sp10,1);	
		} else if (soubi == 4) {
				model_hyouji (sp4, sp1, sp3, sp2, sp5, sp6, sp7, sp8, sp9, sp10,1);	
		} else if (soubi == 5) {
				model_hyouji (sp5, sp1, sp3, sp4, sp2, sp6, sp7, sp8, sp9, sp10,1);	
		} else if (soubi == 6) {
				model_hyouji (sp6, sp1, sp3, sp4, sp5, sp2, sp7, sp8, sp9, sp10,1);	
		} else if (soubi == 7) {
				model_hyouji (sp7, sp1, sp3, sp4, sp5, sp6, sp2, sp8, sp9, sp10,1);	
		} else if (soubi == 8) {
				model_hyouji (sp8, sp1, sp3, sp4, sp5, sp6, sp7, sp2, sp9, sp10,1);	
		} else if (soubi == 9) {
				model_hyouji (sp9, sp1, sp3, sp4, sp5, sp6, sp7, sp8, sp2, sp10,1);	
		} 
		else if (soubi == 10) {
			model_hyouji (sp10, sp1, sp3, sp4, sp5, sp6, sp7, sp8, sp9, sp2,1);	


			
				}
		}
	/// <summary>
	/// Only o1 can be shown: syurui 0 hides all ten and shows no_sentaku, 1 shows o1 alone, and
	/// other values change nothing.
	/// </summary>
	void model_hyouji(GameObject o1,GameObject o2,GameObject o3,GameObject o4,GameObject o5,GameObject o6,GameObject o7,GameObject o8,GameObject o9,GameObject o10,int syurui){
		
		if (syurui == 0) {
			no_sentaku.SetActive(true);
						o1.SetActive(false);
						o2.SetActive(false);
						o3.SetActive(false);
						o4.SetActive(false);
						o5.SetActive(false);
						o6.SetActive(false);
						o7.SetActive(false);
						o8.SetActive(false);
						o9.SetActive(false);
			o10.SetActive(false);
				} else if (syurui == 1) {
			
			no_sentaku.SetActive (false);
						o1.SetActive(true);
						o2.SetActive(false);
						o3.SetActive(false);
						o4.SetActive(false);
						o5.SetActive(false);
						o6.SetActive(false);
						o7.SetActive(false);
						o8.SetActive(false);
						o9.SetActive(false);
			o10.SetActive(false);

				}
		
		}


	public GameObject se;
	public GameObject window;
	GameObject se_i;

	public GameObject soubi_w;
	/// <summary>
	/// Handles the UI click message; while slot_all.w_rock is set the click is ignored, so no
	/// second window opens while the lock stays set.
	/// </summary>
	void OnClick() {

		if (slot_all.w_rock == 0) {

			// A new copy of the sound prefab is made for each accepted click.
			se_i = (GameObject)Instantiate (se);


			if (this.transform.name == "slot1") {

				// Slot buttons only change the selection in slot_all.
				slot_all.sentaku_sl = 0;
				slot_all.sentaku_slot ();
				
				
				
				
			} else if (this.transform.name == "slot2") {
				
				slot_all.sentaku_sl = 1;
				slot_all.sentaku_slot ();
				
				
				
			} else if (this.transform.name == "slot3") {
				
				slot_all.sentaku_sl = 2;
				slot_all.sentaku_slot ();
				
				
				
			} else if (this.transform.name == "s_take1") {

				// Item buttons open the window, set the lock, then show soubi_w and have its
				// kakaku_l refresh; every item branch below does the same.
				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();


			} else if (this.transform.name == "s_take2") {

				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();
				
				
				
				
			} else if (this.transform.name == "s_take3") {

				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();
				
				
				
				
			} else if (this.transform.name == "s_take4") {

				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();
				
				
				
				
			} else if (this.transform.name == "s_take5") {
				
				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();
				
				
				
				
				
				
			} else if (this.transform.name == "s_take6") {

				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();
				
				
				
				
			} else if (this.transform.name == "s_take7") {

				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();
				
				
				
				
				
			} else if (this.transform.name == "s_take8") {
				
				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();
				
				
				
				
				
				
			} else if (this.transform.name == "s_take9") {
				
				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();
				
				
				
				
				
			}
			else if (this.transform.name == "s_take10") {
				
				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();

				
				
			}
			else if (this.transform.name == "s_take11") {
				
				se_i = (GameObject)Instantiate (window);
				slot_all.w_rock = 1;
				
				soubi_w.SetActive (true);
				kakaku_l sp = soubi_w.GetComponent<kakaku_l> ();
				sp.kakaku_h ();
				
				
			}

		}



	}





	





	// Update is called once per frame
	void Update () {
	
		
	
	}
}
