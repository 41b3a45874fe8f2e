/*
 * Start sets score.faze to 1. Update shows the icon ad when faze becomes 1 and hides it when faze
 * leaves 1; main_f and main_f2 make each of these calls run once per change instead of every
 * frame.
 */
using UnityEngine;

public class game_feat_s : MonoBehaviour {

	score_t score;
	bool tittle_f;
	bool main_f;
	bool main_f2;
	int tre_main_f;
	
	int open_g;
	bool open_g_b;

	GameFeatObserver GameFeatObserver;



	public void Awake () {
	
	}
	void Start () {

		score = GameObject.Find ("score").GetComponent<score_t>();
		GameFeatObserver = transform.GetComponent<GameFeatObserver>();
		score.faze = 1;


		
		
	}
	// Update is called once per frame
	void Update () {

		// Only tittle_f is set here; nothing else reads it.
		if (score.faze == 0) {
			if(!tittle_f){

				tittle_f = true;
			}
			
			
		}
		if (score.faze == 1) {
			if(!main_f){
				GameFeatObserver.visibleIconAd();
				
				main_f = true;
				main_f2 = false;
				
			}
		}else{
			if(!main_f2){
				GameFeatObserver.invisibleIconAd();
				
				main_f = false;
				main_f2 = true;
			}
		
		
		}



	}

	
	
}
