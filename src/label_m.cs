/*
 * Start fills the UILabel from score_t, choosing a field by the object's name. Update refreshes
 * only "score_Label" and "score_gt" with gold_t each frame, so the other labels keep the values
 * they had at start.
 */
using UnityEngine;

public class label_m : MonoBehaviour {

	UILabel label;

	score_t score;


	// Use this for initialization
	void Start () {

		score = GameObject.Find ("score").GetComponent<score_t>();
		label = transform.GetComponent<UILabel> ();
		
		
		
		if (transform.name == "score_s0") {
			label.text = score.s_score.ToString();
		} else if (transform.name == "score_b0") {
			label.text = score.b_score.ToString();
		} else if (transform.name == "score_g0") {
			label.text = score.gold.ToString();
		} else if (transform.name == "score_gt") {
			label.text = score.gold_t.ToString();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		if (transform.name == "score_Label" || transform.name == "score_gt") {
			label.text = score.gold_t.ToString();
		}

	}
}
