/*
 * Handles help button clicks: the button named "hel0" starts a story scene, and any other button
 * opens the wind window and hides the five buttons.
 */
using UnityEngine;

public class help : MonoBehaviour {


	public GameObject wind;
	public GameObject b1;
	public GameObject b2;
	public GameObject b3;
	public GameObject b4;
	public GameObject b5;

	score_t score;
	// Use this for initialization
	void Start () {
		score = GameObject.Find ("score").GetComponent<score_t> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		if (transform.name == "hel0") {
			score.faze = 0;
			// Compares the enum's name, so every system language other than Japanese loads the
			// English script scene2e.
			if ("Japanese" != Application.systemLanguage.ToString ()) {
				//英語ファイルへ
				Novel.NovelSingleton.StatusManager.callJoker ( "tall/scene2e","");
			} else {
				//日本語ファイルへ
				Novel.NovelSingleton.StatusManager.callJoker ( "tall/scene2","");
			}
		} else {

			wind.SetActive (true);

			b1.SetActive (false);
			b2.SetActive (false);
			b3.SetActive (false);
			b4.SetActive (false);
			b5.SetActive (false);
		}
	}
}
