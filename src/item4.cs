/*
 * Runs a prize wheel with eight outcomes. kaiten_i4 finds the current character's DragRigidbody,
 * draws an outcome, starts the spin at Animator speed 1 and sets stop_f one second later.
 * FixedUpdate then lowers the speed by the drawn decrement each physics step. When the speed
 * reaches zero, it sets takara_master.charas[5] to 2, awards the points through DragRigidbody,
 * spawns item_s4 and releases the item. rotzero restores the Animator a second after that. Start
 * writes the eight point values onto the TextMesh children of text_all in child order.
 */
using UnityEngine;
using System.Collections.Generic;

public class item4 : MonoBehaviour {

	Animator anim;

	public GameObject text_all;

	bool kaiten_s_f;
	bool stop_f;

	float speed_s;

	/// <summary>
	/// Speed decrements per outcome, where a larger value stops the wheel sooner. For example, ran1
	/// at 0.003 per step from speed 1.0 needs 334 fixed steps to reach 0 or below.
	/// </summary>
	float ran1 = 0.003f;
	float ran2 = 0.0029f;
	float ran3 = 0.0039f;
	float ran4 = 0.00369f;
	float ran5 = 0.00355f;
	float ran6 = 0.00343f;
	float ran7 = 0.0033f;
	float ran8 = 0.0031f;

	float ran;

	int ran_sentaku;
	int score_hit;

	DragRigidbody DragRigidbody;

	takara_master takara_master;

	GameObject i4pos;

	List<Transform> txt_list=new List<Transform>();

	int i;

	/// <summary>
	/// Point values per outcome: draw k uses tokuten[k-1], so draw 1 pays 1 and draw 8 pays 1000.
	/// </summary>
	int[] tokuten=new int[8];

	TextMesh label;

	score_t score_t;

	public GameObject item_s4;
	GameObject item_s4_i;
	public GameObject item_s4_2;
	GameObject item_s4_2i;




	// Use this for initialization
	void Start () {
	
		anim = GetComponent<Animator> ();
		takara_master = GameObject.Find ("takara").GetComponent<takara_master>();

		score_t = GameObject.Find ("score").GetComponent<score_t>();

		tokuten[0]=1;
		tokuten[1]=10;
		tokuten[2]=50;
		tokuten[3]=100;
		tokuten[4]=150;
		tokuten[5]=200;
		tokuten[6]=250;
		tokuten[7]=1000;



		foreach (Transform child_n in text_all.transform){
			loop_bone(child_n);
		}


	}

	/// <summary>
	/// Each child takes the next value through i, so the first child shows 1 and the eighth shows
	/// 1000.
	/// </summary>
	void loop_bone(Transform child_n){


		txt_list.Add(child_n);
		label = child_n.GetComponent<TextMesh> ();

		label.text = tokuten[i].ToString();
		i=i+1;


	}


	// Update is called once per frame
	void Update () {


	}

	void FixedUpdate(){

		if(stop_f){

			anim.speed=anim.speed-ran;

			DragRigidbody.score_item4h ();

			// The spin ends on the step that takes the speed to 0 or below.
			if(anim.speed<=0.0f){

				takara_master.charas [5]=2;
				// Clearing stop_f here ends the slowdown, so this block runs once per spin.
				stop_f=false;
				DragRigidbody.item4_posfix =0;

				DragRigidbody.score_scal = new Vector3(0.4f,0.3f,0.4f);
				DragRigidbody.score_color = 1;

				item_s4_i= (GameObject)Instantiate (item_s4) as GameObject;

				// The same score is passed both as a number and as its text form.
				string yoko = score_hit.ToString();
				DragRigidbody.i_score(score_hit,yoko,DragRigidbody.score_scal,DragRigidbody.score_color);

				DragRigidbody.c_mochi=6;
				DragRigidbody.de_fuk ();

				DragRigidbody.release_syori ();



				// The delay leaves the stopped wheel in place for a second before rotzero resets
				// speed to 1 and sets fw.
				Invoke("rotzero",1.0f);




			}

		}
	}

	void rotzero(){

		anim.speed=1.0f;
		score_t.obj_mot_end = false;

		DragRigidbody.mot_item_modoshi ();

		anim.SetBool ("fw", true);

	}

	/// <summary>
	/// Picks the DragRigidbody by score_t.jiji_baba: 0 searches tag jiji_main and 1 searches
	/// ochi_main. With several matches the last one wins; any other value, or no match, keeps the
	/// earlier reference.
	/// </summary>
	void ochi_s(){

		if (score_t.jiji_baba == 0) {
		
			foreach (GameObject ochi in GameObject.FindGameObjectsWithTag("jiji_main")) {
				
				DragRigidbody = ochi.transform.gameObject.GetComponent<DragRigidbody> ();	
				i4pos = ochi;
			}
		}else if (score_t.jiji_baba == 1) {
			
			foreach (GameObject ochi in GameObject.FindGameObjectsWithTag("ochi_main")) {
				DragRigidbody = ochi.transform.gameObject.GetComponent<DragRigidbody> ();	
				i4pos = ochi;
			}
		}


	}


	public void kaiten_i4(){

		ochi_s ();

		// The int overload never returns the max, so 1 to 8 come back.
		ran_sentaku = Random.Range (1, 9);

		if (ran_sentaku == 1) {
			
			score_hit = tokuten [0];
			ran = ran1;
		} else if (ran_sentaku == 2) {
			
			score_hit = tokuten [1];
			ran = ran2;
		} else if (ran_sentaku == 3) {
			
			score_hit = tokuten [2];
			ran = ran3;
		} else if (ran_sentaku == 4) {
			
			score_hit = tokuten [3];
			ran = ran4;
		} else if (ran_sentaku == 5) {
			
			score_hit = tokuten [4];
			ran = ran5;
		} else if (ran_sentaku == 6) {
			
			score_hit = tokuten [5];
			ran = ran6;
		} else if (ran_sentaku == 7) {
			
			score_hit = tokuten [6];
			ran = ran7;
		} else if (ran_sentaku == 8) {
			
			score_hit = tokuten [7];
			ran = ran8;
		}




		// Speed is reset to 1 here because the last spin left it at 0 or below until rotzero ran.
		anim.SetBool ("kaiten_st", true);
		anim.speed = 1.0f;

		item_s4_2i= (GameObject)Instantiate (item_s4_2) as GameObject;


		// stop_f turns on only after one second, so the wheel turns at full speed before it starts
		// slowing.
		Invoke ("stop_flo",1f);
	}

	void stop_flo(){

		stop_f = true;
	}


	void saisyo(){

		anim.SetBool ("kaiten_st", false);

	}

	void LateUpdate () {


	}

	void re_fw(){
		anim.SetBool ("fw", false);
	}
}
