/*
 * Sound toggle button where sound_sw 0 means on and 1 means off. Start shows the matching on or
 * off indicator and applies the volume through sound_onoff on the Main Camera; each click flips
 * the value, saves it under sound_sw in PlayerPrefs, swaps the indicators and reapplies the
 * volume.
 */
using UnityEngine;

public class sound_h_onof : MonoBehaviour {

	public GameObject on_f;
	public GameObject off_f;
	
	sound_onoff sound_onoff;


	score_t score;

    public GameObject open_se;
    GameObject se_i;

    void Start () {
		
		sound_onoff = GameObject.Find ("Main Camera").GetComponent<sound_onoff>();
		score = GameObject.Find("score").GetComponent<score_t> ();
		
		if (score.sound_sw == 0) {
			
			on_f.SetActive(true);
			off_f.SetActive(false);
			
			sound_onoff.s_onoff ();
		} else if (score.sound_sw == 1) {
			
			on_f.SetActive(false);
			off_f.SetActive(true);
			
			sound_onoff.s_onoff ();

		}
	}


    void open_s()
    {
        se_i = Instantiate(open_se);
    }

	void Update () {
		

	}
	
	void OnClick(){

        open_s();
		// Any value other than 0 or 1 changes nothing beyond the click sound.
		if (score.sound_sw == 0) {
			score.sound_sw = 1;
			PlayerPrefs.SetInt("sound_sw", score.sound_sw); 
			
			on_f.SetActive(false);
			off_f.SetActive(true);

		sound_onoff.s_onoff ();
		
		} else if (score.sound_sw == 1) {
			score.sound_sw = 0;
			PlayerPrefs.SetInt("sound_sw", score.sound_sw); 
			
			on_f.SetActive(true);
			off_f.SetActive(false);

            sound_onoff.s_onoff ();
		}
		
	}
}
