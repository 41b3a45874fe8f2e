using UnityEngine;

public class auto_p : MonoBehaviour {

	public GameObject au_p;
	public int poin;
	public UILabel label;
	bool ones;
	score_t score;
	// Use this for initialization
	void Start () {
	score = GameObject.Find("score").GetComponent<score_t>();
		// When main_tuto is 100, no_k_point is called once on start.
		if(score.main_tuto==100){
			score.no_k_point();
		}
		
	}
	// Update is called once per frame
	void Update () {
		// The label is written on the first Update only, so later changes to poin are not shown.
		if(!ones){
			ones=true;
		label.text = poin.ToString();
		}
	}
}
