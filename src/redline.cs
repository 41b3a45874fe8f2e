using UnityEngine;

public class redline : MonoBehaviour {

	public ene_matome ene_matome;

	// Use this for initialization
	void Start () {
		print ("redline");
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "ene"){
			print ("redline");
			// Any collider tagged ene crossing the line ends the game.
			ene_matome.gameover = 1;//ボール管理にゲームオーバー伝える
		}
	}

}
