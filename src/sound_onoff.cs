/*
 * Applies the saved sound setting to the global AudioListener volume: sound_sw 0 plays at full
 * volume, 1 mutes, and any other value leaves the volume unchanged.
 */
using UnityEngine;

public class sound_onoff : MonoBehaviour {

	
	score_t     score;
	
	void Start(){

        score = GameObject.Find("score").GetComponent<score_t>();
		
		
		if (score.sound_sw == 0) {
			AudioListener.volume = 1;
		} else if (score.sound_sw == 1) {
			AudioListener.volume = 0;
		}

	}

	public void s_onoff(){

		// Looks up score again so s_onoff works even if called before this component's Start.
		score = GameObject.Find("score").GetComponent<score_t>();

		if (score.sound_sw == 0) {
			AudioListener.volume = 1;
		} else if (score.sound_sw == 1) {
			AudioListener.volume = 0;
		}
		
	}
	public void s_on(){
		AudioListener.volume = 1;
	}
	
	public void s_off(){
		AudioListener.volume = 0;
	}

}
