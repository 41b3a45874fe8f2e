using UnityEngine;



public class retry_v : MonoBehaviour {

    score_t score;

	// Use this for initialization
	void Start () {
        score = GameObject.Find("score").GetComponent<score_t> ();
        
        // An ap_inter value of 2 shows an interstitial here and resets both counters to 0.
        if (score.ap_inter == 2) {
            score.ap_inter = 0;
            score.applovin_kaisu = 0;
            AppLovin.ShowInterstitial();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
