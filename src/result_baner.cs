using UnityEngine;

public class result_baner : MonoBehaviour {

	GoogleMobileAdsDemoScript GoogleMobileAdsDemoScript;//雑学出すため
	private score_t score;
	
	// Use this for initialization
	void Start () {
		score = GameObject.Find ("score").GetComponent<score_t> ();
		GoogleMobileAdsDemoScript = GameObject.Find ("score").GetComponent<GoogleMobileAdsDemoScript> ();

		// baner_f is set to 0 here and to 1 in pl.Start, telling the two screens apart.
		score.baner_f = 0;
		GoogleMobileAdsDemoScript.RequestBanner();//プレイ画面つくる
		// Show is called right after RequestBanner on the same bannerView.
		GoogleMobileAdsDemoScript.bannerView.Show();//プレイ画面表示
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
