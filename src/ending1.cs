/*
 * Steps through an ending sequence: methods show UI panels one by one, turn on the enjin objects,
 * spawn se prefabs, switch the background animation and finally fade to end_full. Start resets
 * score.faze to 0 and calls dest on the ad script on score.
 */
using UnityEngine;

public class ending1 : MonoBehaviour {

	public GameObject ui1;
	public GameObject ui2;
	public GameObject ui3;
	public GameObject ui4;
	public GameObject ui5;
	public GameObject ui6;
	public GameObject blk;
	public GameObject sk_eff;
	
	public GameObject enjin1;
	public GameObject enjin2;	
	public Animator anim;
	
	public GameObject se1;
	public GameObject se2;
	public GameObject se3;
	public GameObject se4;
	public GameObject se5;
	GameObject se_i;
	
	
	GoogleMobileAdsDemoScript GoogleMobileAdsDemoScript;
	score_t score;
	
	
	void Start () {
	score = GameObject.Find ("score").GetComponent<score_t> ();	
	score.faze = 0;
	GoogleMobileAdsDemoScript = GameObject.Find ("score").GetComponent<GoogleMobileAdsDemoScript> ();
	GoogleMobileAdsDemoScript.dest();
	}
	/// <summary>
	/// Each se*_t spawns its prefab unparented; se_i holds only the latest instance.
	/// </summary>
	void se1_t() {
	se_i=(GameObject)Instantiate(se1);
	}	
	void se2_t() {
	se_i=(GameObject)Instantiate(se2);
	}	
	void se3_t() {
	se_i=(GameObject)Instantiate(se3);
	}	
	void se4_t() {
	se_i=(GameObject)Instantiate(se4);
	}	
	void se5_t() {
	se_i=(GameObject)Instantiate(se5);
	}	

	// Update is called once per frame
	void Update () {
	
	}
	void ui1t () {
	
	ui1.SetActive (true);
	}
	/// <summary>
	/// Each uiNt hides every earlier panel before showing its own, so after ui4t only ui4 is
	/// visible among ui1 to ui4.
	/// </summary>
	void ui2t () {ui1.SetActive (false);
	
	ui2.SetActive (true);
	}	
	void ui3t () {ui1.SetActive (false);ui2.SetActive (false);	
	ui3.SetActive (true);
	}
	void ui4t () {ui1.SetActive (false);ui2.SetActive (false);ui3.SetActive (false);
	
	ui4.SetActive (true);
	}
	void ui5t () {ui1.SetActive (false);ui2.SetActive (false);ui3.SetActive (false);ui4.SetActive (false);
	
	ui5.SetActive (true);
	}
	void ui6t () {ui1.SetActive (false);ui2.SetActive (false);ui3.SetActive (false);ui4.SetActive (false);ui5.SetActive (false);
	ui6.SetActive (true);
	}
	/// <summary>
	/// Hides ui1 through ui5; ui6 keeps its current state.
	/// </summary>
	void uif () {ui1.SetActive (false);ui2.SetActive (false);ui3.SetActive (false);ui4.SetActive (false);ui5.SetActive (false);
	}
	void en () {
	enjin1.SetActive (true);
	enjin2.SetActive (true);
	}
	void ani_s(){
	anim.Play("bg_i");
	}	
		void ani_f(){
	anim.Play("bg_n");
	}
	void blk_t () {
	
	blk.SetActive (true);
	}
	void sk_t () {
	
	sk_eff.SetActive (true);
	}	
	void sk_f () {
	
	sk_eff.SetActive (false);
	}		
	void end () {
	// Fades to the end_full scene over 0.3 seconds.
	FadeManager.Instance.LoadLevel("end_full", 0.3f);
	}
}
