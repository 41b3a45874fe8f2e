/*
 * Runs a tutorial as panels t1 to t10. Each panel is activated together with an instance of the
 * s_se sound prefab, and some also get a hand object that han shows 0.5 seconds later. Progress is
 * the main_tuto counter on the shared score_t. Update waits for certain even values set elsewhere
 * and bumps each one to the next odd value at once, so every step fires a single time. It then
 * shows the next panel or ends the current one through tuto_maim_f0.end_t. The panels' own scripts
 * call back into n2 to n10 and the handt..._f methods to chain the steps.
 */
using UnityEngine;
using System.Collections;

public class tuto_m : MonoBehaviour {
	private score_t score_t;
	public GameObject t1;
	public GameObject t2;
	public GameObject t3;
	public GameObject t4;
	public GameObject t5;
	public GameObject t6;
	public GameObject t7;
	public GameObject t8;
	public GameObject t9;
	public GameObject t10;
	public GameObject handt3;
	public GameObject handt4;
	public GameObject handt7;
	public GameObject handt81;
	public GameObject handt82;
	public GameObject handt83;
	public GameObject handt9;
	public GameObject handt10;
	public GameObject s_se;
	private GameObject se_i;
	// Use this for initialization
	void Start () {
		score_t = GameObject.Find ("score").GetComponent <score_t> ();
		// When saisyo is 0 it is set to 1 in memory and saved to PlayerPrefs, so later runs skip
		// this branch.
		if (score_t.saisyo == 0) {
			score_t.saisyo = 1;
			PlayerPrefs.SetInt ("saisyo",1);
		}

		// The tutorial starts only when main_tuto is exactly 0, and t1 appears after a 0.7 second
		// delay. rock_b stays true until the final panel's delete_o clears it.
		if (score_t.main_tuto == 0) {
			score_t.rock_b =true;
			Invoke ("st_tuto", 0.7f);
		}
		}
	
	void st_tuto(){
		t1.SetActive (true);
		se_i = (GameObject)Instantiate (s_se);
	}

	// Update is called once per frame
	void Update () {
		// For example, 2 becomes 3 and t3 is shown. On the next frame 3 matches no check, so n32
		// does not run again.
		if(score_t.main_tuto == 2){
			score_t.main_tuto = 3;
			n32();
		}
		if(score_t.main_tuto == 4){
			score_t.main_tuto = 5;
			n4();
			tuto_maim_f0 t4_f = t3.GetComponent<tuto_maim_f0>();
			t4_f.end_t();
		}
		if(score_t.main_tuto == 6){
			score_t.main_tuto = 7;
			tuto_maim_f0 b = t4.GetComponent<tuto_maim_f0>();
			b.end_t();
		}
		if (score_t.main_tuto == 8) {
			score_t.main_tuto = 9;
			n5();
		}
		if (score_t.main_tuto == 10) {
			score_t.main_tuto = 11;
			tuto_maim_f0 b = t5.GetComponent<tuto_maim_f0>();
			b.end_t();
		}
		if (score_t.main_tuto == 12) {
			score_t.main_tuto = 13;
			score_t.main_takara_rock = 1;
			n6();
		}
		// On a 14, the counter becomes 15, and the check just below turns it into 16 and calls n7
		// in the same frame. n7 then shows t7 one second later.
		if (score_t.main_tuto == 14) {
			score_t.main_tuto = 15;
			score_t.main_takara_rock = 0;
			// end_t is only requested while t6 is still active.
			if(t6.activeSelf){
				tuto_maim_f0 b = t6.GetComponent<tuto_maim_f0>();
				b.end_t();
			}
		}
		if(score_t.main_tuto == 15){
			score_t.main_tuto = 16;
			n7();
		}
	}

	public void n2(){
		t2.SetActive(true);
		se_i = (GameObject)Instantiate (s_se);
	}

	public void n3(){
		score_t.main_tuto = 1;
	}

	void n32(){
		t3.SetActive(true);
		se_i = (GameObject)Instantiate (s_se);
		// The string overload of StartCoroutine passes handt3 as the single argument of han.
		StartCoroutine ("han",handt3);
	}

	public void n4(){
		Invoke ("n42", 0.5f);
	}
	void n42(){
		t4.SetActive(true);
		se_i = (GameObject)Instantiate (s_se);
		StartCoroutine ("han",handt4);
	}

	void n5(){
		t5.SetActive(true);
		se_i = (GameObject)Instantiate (s_se);
	}
	void n6(){
		t6.SetActive(true);
		se_i = (GameObject)Instantiate (s_se);
	}

	public void n7(){
		Invoke ("n72", 1.0f);
	}
	void n72(){
		score_t.main_tuto_rock = 0;
		t7.SetActive(true);
		se_i = (GameObject)Instantiate (s_se);
		StartCoroutine ("han",handt7);
	}

	public void n8(){
		Invoke ("n82", 0.5f);
	}
	void n82(){
		t8.SetActive(true);
		se_i = (GameObject)Instantiate (s_se);
		StartCoroutine ("han",handt81);
	}
	public void n9(){
		Invoke ("n92", 0.5f);
	}
	void n92(){
		t9.SetActive(true);
		se_i = (GameObject)Instantiate (s_se);
		StartCoroutine ("han",handt9);
	}
	public void n10(){
		Invoke ("n102", 0.5f);
	}
	void n102(){
		t10.SetActive(true);
		se_i = (GameObject)Instantiate (s_se);
		StartCoroutine ("han",handt10);
	}

	/// <summary>
	/// The hand appears 0.5 seconds after its panel. The handt..._f methods below hide the hands
	/// again when a panel ends.
	/// </summary>
	IEnumerator han(GameObject handd){
		yield return new WaitForSeconds(0.5f);
		handd.SetActive (true);
	}
	
	public void handt3_f(){
		handt3.SetActive (false);
	}
	public void handt4_f(){
		handt4.SetActive (false);
	}
	public void handt7_f(){
		handt7.SetActive (false);
	}
	/// <summary>
	/// Only handt81 is ever shown, by n82, but this method hides all three t8 hands.
	/// </summary>
	public void handt8_f(){
		handt81.SetActive (false);
		handt82.SetActive (false);
		handt83.SetActive (false);
	}
	public void handt9_f(){
		handt9.SetActive (false);
	}
	public void handt10_f(){
		handt10.SetActive (false);
	}
}
