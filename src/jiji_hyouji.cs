using UnityEngine;

/// <summary>
/// Fetches score_t and the label but never updates them.
/// </summary>
public class jiji_hyouji : MonoBehaviour {
	UILabel label;
	private score_t score_t;

	void Start () {
		score_t = GameObject.Find ("score").GetComponent <score_t> ();
		label = transform.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
