/*
 * Makes a short-lived score text rise and drift sideways. Start picks one motion case at random
 * and schedules dest to destroy the object 2 seconds later.
 */
using UnityEngine;

public class ScoreTextScript : MonoBehaviour {
	
	private int ran;
	public float fadeTime = 0.1f; //スコアが上がったときの速さ
	private string conbo;  //表示するテキスト
	
	void Start () {
		ran = Random.Range (0, 4);
		Invoke ("dest",2f);
	} 
	
	// Update is called once per frame
	void Update ()
	{
		switch (ran) {
		case 0 :
			// Vertical speed scales with Time.deltaTime, at 1.5 or 1.6 units per second, while the
			// sideways 0.0005 is a fixed per-frame nudge, so the drift depends on frame rate.
			transform.Translate(0,Time.deltaTime*1.5f,0);
			break;	
		case 1 :
			transform.Translate(0.0005f,Time.deltaTime*1.6f,0);
			break;	
		case 2 :
			transform.Translate(-0.0005f,Time.deltaTime*1.6f,0);
			break;	
		case 3 :
			transform.Translate(-0.0005f,Time.deltaTime*1.5f,0);
			break;	
		case 4 :
			transform.Translate(0.0005f,Time.deltaTime*1.5f,0);
			break;				
		}	
	}
	
	public void dest () {
		Destroy(gameObject);
	}	
}
