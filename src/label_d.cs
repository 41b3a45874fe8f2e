using UnityEngine;

/// <summary>
/// Only caches the score_t found on the object named "score"; it has no other behaviour.
/// </summary>
public class label_d : MonoBehaviour {
	private score_t score;
	// Use this for initialization
	void Start () {

		score= GameObject.Find("score").GetComponent<score_t>();//スコアー読み込み
	}

	// Update is called once per frame
	void Update () {
	
	}

}
