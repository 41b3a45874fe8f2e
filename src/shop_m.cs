using UnityEngine;

public class shop_m : MonoBehaviour {
	score_t score;
	public UILabel gold_l;
	public UILabel ninzu_l;


	// Use this for initialization
	void Start () {
	

		// Reads the persistent "score" object once, so the labels do not update if gold or
		// boll_kosu change while this screen is open.
		score = GameObject.Find("score").GetComponent<score_t> ();
		gold_l.text=score.gold.ToString();
		ninzu_l.text=score.boll_kosu.ToString();

	}
	
	// Update is called once per frame
	void Update () {
	



	}
}
