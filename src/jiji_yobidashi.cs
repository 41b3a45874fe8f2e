/*
 * Creates one instance of the jiji_g1 prefab at start and serves as the entry point for its
 * animations. Each public method forwards to that instance's jiji_pos, which passes the call on to
 * jiji_mot1. Of the assigned prefabs, only jiji_g1 is instantiated in this class.
 */
using UnityEngine;

public class jiji_yobidashi : MonoBehaviour {
	public GameObject jiji_g1;
	public GameObject jiji_g2;
	public GameObject jiji_g3;
	public GameObject jiji_g4;
	public GameObject jiji_g5;
	public GameObject jiji_g6;
	public GameObject jiji_g7;
	public GameObject jiji_g8_1;
	public GameObject jiji_g8_2;
	public GameObject jiji_g_i;
	private jiji_pos jiji_pos;
	private score_t score_t;

	// Use this for initialization
	void Start () {
		score_t = GameObject.Find ("score").GetComponent <score_t> ();
		// The public jiji_g_i field is overwritten with the new instance, and jiji_pos is cached
		// from it. Any forwarding call made before Start has run would therefore find jiji_pos
		// still null.
		jiji_g_i = (GameObject)Instantiate (jiji_g1);  
		jiji_pos = jiji_g_i.GetComponent<jiji_pos> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void item1_ji(){
		jiji_pos.item1_p ();
	}
	
	public void item3_ji(){
		jiji_pos.item3_p ();
	}

	public void bara1(){
		jiji_pos.bara1 ();
	}
	public void bara2(){
		jiji_pos.bara2 ();
	}
	public void bara3(){
		jiji_pos.bara3 ();
	}
	public void bara4(){
		jiji_pos.bara4 ();
	}
	public void bara5(){
		jiji_pos.bara5 ();
	}

	public void fw_ji(){
		jiji_pos.fw_p ();
	}

	public void nage_ji(){
		jiji_pos.nage_p ();
	}
	
	public void walk_ji(){
		jiji_pos.walk_p ();
	}
	
	public void abare_ji(){
		jiji_pos.abare_p ();
	}
	
	public void item7_r_ji(){
		jiji_pos.item7_r_p ();
	}
	
	public void item7_l_ji(){
		jiji_pos.item7_l_p ();
	}

	public void item8_ji(){
		jiji_pos.item8_p ();
	}
	
	public void item2_l_ji(){
		jiji_pos.item2_l_p ();
	}
	
	public void item2_abare_ji(){
		jiji_pos.item2_abare_p ();
	}
	
	public void item2_r_ji(){
		jiji_pos.item2_r_p ();
	}

	public void item4_ji(){
		jiji_pos.item4_kidou ();
	}
	/// <summary>
	/// These are two separate steps: item5_ji plays the item5 animation, while item5_k_ji switches
	/// jiji_pos to tracking the object named item7_jiji.
	/// </summary>
	public void item5_ji(){
		jiji_pos.item5_p ();
	}
	public void item5_k_ji(){
		jiji_pos.item5_kidou ();
	}
}
