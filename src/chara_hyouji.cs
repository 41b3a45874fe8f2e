/*
 * Spawns the babaa prefab on start; sasikae later removes the spawned copy by its clone name.
 */
using UnityEngine;
using System.Collections.Generic;

public class chara_hyouji : MonoBehaviour {
	
	score_t score;
	public GameObject babaa;
	public GameObject babaa_b;
	public GameObject chara_m;
	public GameObject baba_m;
	int i;
	public GameObject tu00;
	public GameObject ne00;	
	UILabel tlabel;
	UILabel nlabel;
	public GameObject tuto1;
	bool hair_on_f;
	private List<Transform> hair_list = new List<Transform>();
	// Use this for initialization
	void Start () {
		score = GameObject.Find ("score").GetComponent<score_t> ();
		chara_m = (GameObject)Instantiate(babaa);
	}
	
		public void sasikae () {
		// This local babaa shadows the prefab field. Find returns one object named ba01(Clone), or
		// null when none exists.
		GameObject babaa = GameObject.Find ("ba01(Clone)");
		Destroy (babaa);
	}

	// Update is called once per frame
	void Update () {
	
	}
		public void tutuf1 () {
		}
	void hair_on () {
	}
}
