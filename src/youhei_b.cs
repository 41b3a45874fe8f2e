/*
 * Handles clicks for the buttons of the youhei panel and chooses the action from the button's
 * object name. n_up and n_down change the count by one, and kounyu attempts the purchase. These
 * three do nothing while youhei.rock is true. The tarinai button is not blocked by rock, so it can
 * always dismiss the notice and clear the lock.
 */
using UnityEngine;

public class youhei_b : MonoBehaviour {
	private score_t score;
	public youhei youhei;
	public GameObject k_se;
	public GameObject s_se;
	public GameObject t_se;
	private GameObject se_i;

	// Use this for initialization
	void Start () {
		score = GameObject.Find ("score").GetComponent <score_t> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		if(transform.name == "n_up" && !youhei.rock)
		{
			se_i = (GameObject)Instantiate (k_se);
			youhei.ninzu_keisan (1);
		}else if(transform.name == "n_down" && !youhei.rock)
		{
			se_i = (GameObject)Instantiate (k_se);
			youhei.ninzu_keisan (-1);
		}else if(transform.name == "kounyu" && !youhei.rock){
			se_i = (GameObject)Instantiate (k_se);
			youhei.kounyu_keisan();
		}else if(transform.name == "tarinai"){
			se_i = (GameObject)Instantiate (t_se);
			youhei.del_tarinai();
		}
	}
}
