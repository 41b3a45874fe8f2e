/*
 * Runs CaptureAndShareImage.Shoot on click. score_t.cap acts as a lock that fal releases two
 * seconds later, so extra clicks in that time are ignored.
 */
using UnityEngine;

public class cap_b : MonoBehaviour {

	public CaptureAndShareImage CaptureAndShareImage;



	score_t score_t;

	// Use this for initialization
	void Start () {


		score_t = GameObject.Find ("score").GetComponent<score_t>();
	
	}
	
	void OnClick () {
	
		if(!score_t.cap){

			score_t.cap = true;

			Invoke("fal",2.0f);

			yobi();


		}
	}

	void yobi(){

		CaptureAndShareImage.Shoot();

	}


	void fal(){

		score_t.cap = false;

	}

}
