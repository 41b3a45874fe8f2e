/*
 * On the "ok_name2" button, while n_f is 2, plays a sound, runs oya's close animation and hides
 * oya one second later. It also sets n_f back to 1 so that name_p accepts input again.
 */
using UnityEngine;

public class name_p2 : MonoBehaviour {

	score_t score;
	public GameObject oya;


	public GameObject open_se;
	GameObject se_i;

	// Use this for initialization
	void Start () {
		score = GameObject.Find ("score").GetComponent<score_t>();

	}
	void open_s(){
		
		se_i = Instantiate (open_se) as GameObject;
	}
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		if(transform.name == "ok_name2" && score.n_f == 2){

			Animator ani = oya.GetComponent<Animator>();
			open_s();
			ani.Play("close");
			Invoke("oya_f",1.0f);
			score.n_f = 1;

		}
	}
	void oya_f(){
		
		
		oya.SetActive(false);

	}
}
