/*
 * Runs a hiring panel. The up and down buttons change ninzu within the range 1 to max_ninzu, and
 * each change reprices it from a tiered table. Buying subtracts the price from score_t.gold_t,
 * adds ninzu to boll_kosu, saves both to PlayerPrefs and then closes the panel for good through
 * youhei_f. If gold_t is too low, the tarinai notice is shown and rock is set. youhei_b reads rock
 * to block input until del_tarinai clears it.
 */
using UnityEngine;

public class youhei : MonoBehaviour {
	private score_t score;
	public UILabel ninzu_l ;
	public UILabel nedan_l   ;
	public UILabel score_l   ;
	public UILabel ninzu_n   ;
	public int ninzu;
	private int kakaku;
	public bool rock;
	private int max_ninzu;
	public GameObject batu;
	public GameObject yatoenai;
	public GameObject kounyu_b;
	public GameObject up;
	public GameObject down;
	public GameObject tarinai;
	public GameObject kou_eff;
	private GameObject kou_eff_i;
	public GameObject t_se;
	private GameObject se_i;

	// Use this for initialization
	void Start () {
		score = GameObject.Find ("score").GetComponent <score_t> ();
		score_l.text = score.gold.ToString ();
		ninzu_n.text = score.boll_kosu.ToString ();
		// youhei_f is set to 1 after one purchase, so hiring is allowed only once, and not at all
		// with 20 or more owned.
		if (score.youhei_f == 1 || score.boll_kosu >= 20) {
			yatoe_n ();
		} else {
			// Capacity is capped at 20 in total; for example, 18 owned leaves max_ninzu 2.
			max_ninzu = 20 - score.boll_kosu;
			ninzu_l.text ="1";
			ninzu = 1;
			kakaku = ninzu * 100;
			nedan_l.text = "100";
		}
	}

	void yatoe_n(){
		ninzu_l.text = string.Empty;
		nedan_l.text = string.Empty;
		batu.SetActive (false);
		kounyu_b.SetActive (false);
		up.SetActive (false);
		down.SetActive (false);
		yatoenai.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// For example, with 18 owned, max_ninzu is 2, and pressing up at 2 gives 3, which is clamped
	/// back to 2. Pressing down at 1 gives 0, which becomes 1.
	/// </summary>
	public void ninzu_keisan(int kazu){
		ninzu = ninzu + kazu;
		if (ninzu < 1) {
			ninzu = 1;
		} else if(ninzu >= max_ninzu){
			ninzu = max_ninzu;
		}
		ninzu_l.text = ninzu.ToString ();
		// The price per unit rises with the count. For example, 3 costs 3 × 350 = 1050 and 10
		// costs 10 × 1800 = 18000.
		if (ninzu==1) {
			kakaku = ninzu * 100;
		} else if(ninzu==2){
			kakaku = ninzu * 200;
		} else if(ninzu==3){
			kakaku = ninzu * 350;
		} else if(ninzu==4){
			kakaku = ninzu * 500;
		} else if(ninzu==5){
			kakaku = ninzu * 700;
		} else if(ninzu==6){
			kakaku = ninzu * 1000;
		} else if(ninzu==7){
			kakaku = ninzu * 1200;
		} else if(ninzu==8){
			kakaku = ninzu * 1500;
		} else if(ninzu==9){
			kakaku = ninzu * 1700;
		} else if(ninzu==10){
			kakaku = ninzu * 1800;
		} else if(ninzu==11){
			kakaku = ninzu * 2000;
		} else if(ninzu==12){
			kakaku = ninzu * 2100;
		} else if(ninzu==13){
			kakaku = ninzu * 2300;
		} else if(ninzu==14){
			kakaku = ninzu * 2400;
		} else if(ninzu==15){
			kakaku = ninzu * 2600;
		} else if(ninzu==16){
			kakaku = ninzu * 2700;
		} else if(ninzu==17){
			kakaku = ninzu * 2800;
		} else if(ninzu==18){
			kakaku = ninzu * 3000;
		} else if(ninzu==19){
			kakaku = ninzu * 3200;
		}
		nedan_l.text = kakaku.ToString ();
	}
	public void kounyu_keisan(){
		// c is the gold left after the purchase. A negative value means the purchase is refused
		// and nothing is deducted.
		int c = score.gold_t - kakaku;
		if (c < 0) {
			tarinai.SetActive (true);
			// rock stays true until del_tarinai runs. Until then youhei_b ignores the up, down and
			// buy buttons.
			rock = true;
		} else {
			score.gold_t = c;
			PlayerPrefs.SetInt ("gold_t", score.gold_t);
			score.boll_kosu = score.boll_kosu + ninzu;
			PlayerPrefs.SetInt ("boll_kosu", score.boll_kosu);
			score_l.text = score.gold_t.ToString ();
			ninzu_n.text = score.boll_kosu.ToString ();
			kou_eff_i = (GameObject)Instantiate (kou_eff);
			se_i = (GameObject)Instantiate (t_se);
			// Saving youhei_f as 1 makes Start show the closed state from now on.
			score.youhei_f = 1;
			PlayerPrefs.SetInt ("youhei_f", 1);
			yatoe_n ();
		}
	}
		
	public void del_tarinai(){
		rock = false;
		Animator anim = tarinai.GetComponent<Animator>();
		anim.Play("close");
		// The 0.5 second delay gives the close animation time to play before the notice is
		// deactivated.
		Invoke ("del", 0.5f);
	}
	
	void del(){
		tarinai.SetActive (false);
	}
}
