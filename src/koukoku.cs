/*
 * Handles the yes and no buttons of a continue prompt. Yes sets score flags, resumes every enemy
 * tagged ene or ene_ball, closes the panel and shows an AppLovin interstitial. No sets boll_kosu
 * to 1, banks the run's gold and loads the result scene.
 */
using UnityEngine;

public class koukoku : MonoBehaviour {
	private score_t score;
	public koukoku_m koukoku_m;

	public GameObject oya;
	public GameObject sound_se;

		// Use this for initialization
		void Start () {
			
			score= GameObject.Find("score").GetComponent<score_t>();//スコアー読み込み
		}
		
		// Update is called once per frame
		void Update () {
			
		}
		
		void OnClick(){

		// koukoku_m.ones blocks repeat taps; on this path it is set here and then reset by con_m
		// inside huki_syori before OnClick returns.
		if (transform.name == "yes" && !koukoku_m.ones) {
			
			score.tap_action = true;
			score.koukoku=true;
			koukoku_m.ones=true;
			sound_se.SetActive(true);
			huki_syori();
			AppLovin.ShowInterstitial();

		} else if (transform.name == "no" && !koukoku_m.ones) {
			koukoku_m.ones=true;
			score.boll_kosu=1;
			PlayerPrefs.SetInt ("boll_kosu", 1);
			result_l();
			
		}
	}
		
		//********************************リザルト*************
		void result_l(){
			
			// Adds this run's gold onto the saved total gold_t before saving.
			score.gold_t = score.gold + score.gold_t;
			PlayerPrefs.SetInt ("gold_t", score.gold_t);
			PlayerPrefs.SetInt ("b_score", score.b_score);
			score.youhei_f = 0;
			PlayerPrefs.SetInt ("youhei_f", 0);
			FadeManager.Instance.LoadLevel("result" , 0.3f);

		}
		
		void huki_syori(){

		foreach (GameObject native_i in GameObject.FindGameObjectsWithTag("ene"))
		{
			ene ss = native_i.GetComponent<ene>();
			
			ss.continue_s();
		}

		foreach (GameObject native_i in GameObject.FindGameObjectsWithTag("ene_ball"))
		{
			ene ss = native_i.GetComponent<ene>();
			
			ss.continue_s();
		}


		Animator control = oya.GetComponent<Animator> ();
		control.Play("close");
		koukoku_m.con_m ();
		Invoke ("kesu", 0.5f);
			
		}
		

		void kesu(){
			oya.SetActive(false);
		}

}
