/*
 * Handles an item that the player fires by clicking. syoujyun turns it toward the side where p_obj
 * sits, shows a bubble through hukidashi_m and re-enables clicking after two seconds. While
 * hit_mode is on, holding the mouse over an object with this object's name fires once. eff spawns
 * the effect and sound, and 0.2 s later hasya finds the current character's DragRigidbody, scores
 * and releases the item, and sets takara_master.charas[6] to 2. Timed Invokes then reset the
 * Animator side flags and score_t's item5use flags.
 */
using UnityEngine;

public class item5_mot : MonoBehaviour {

	Animator anim;



	Ray ray;
	RaycastHit hit;

	GameObject obj;

	DragRigidbody DragRigidbody;

	public GameObject p_obj;
	public GameObject taihou_eff;
	GameObject eff_i;
	public GameObject eff_pos;
	public bool taihou;

	score_t score_t;

	hukidashi_m hukidashi_m;

	takara_master takara_master;

	public bool hit_mode;

	public GameObject v_se;
	GameObject v_se_i;

	public bool hasya_tai;

	int jiji_baba;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();

		hukidashi_m = GameObject.Find ("hukidashi_m").GetComponent<hukidashi_m> ();

		takara_master = GameObject.Find ("takara").GetComponent<takara_master>();
		score_t = GameObject.Find ("score").GetComponent<score_t> ();


	}

	// Update is called once per frame
	void Update () {
		
		if(hit_mode&&Input.GetKey(KeyCode.Mouse0)){

			ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			hit = new RaycastHit();

			if(Physics.Raycast(ray, out hit)){

				obj = hit.collider.gameObject;

				if(obj.name==transform.name){

					// Clearing hit_mode first stops the held button from firing again on later
					// frames.
					hit_mode=false;

					eff ();

					col_fal ();

				}

			}
		

		}




	}

	/// <summary>
	/// The argument is overwritten. p_obj at x &gt; 0 returns 2 and uses bubble side 4 with
	/// item05_r; otherwise it returns 3 with side 3 and item05_l, so x exactly 0 goes left.
	/// </summary>
	public int syoujyun(int r_l){


		Invoke("col_on",2f);

		if (p_obj.transform.position.x > 0) {

			r_l = 2;


			hukidashi_m.r_l = 4;
			hukidashi_m.pos_f = 0.5f;

			hukidashi_m.huki7 ();
			anim.SetBool ("item05_r", true);

			return r_l;

		} 



			r_l=3;


			hukidashi_m.r_l = 3;
			hukidashi_m.pos_f = 0.5f;
			hukidashi_m.huki7 ();

			anim.SetBool ("item05_l", true);


		return r_l;
	}
	public void col_on(){

		hit_mode =true;


			gameObject.transform.GetComponent <Collider>().enabled=true;

	}


	public void col_fal(){


		hit_mode = false;

		gameObject.transform.GetComponent <Collider>().enabled=false;
	}

	public void eff(){
		
		eff_i= (GameObject)Instantiate (taihou_eff) as GameObject;

		eff_i.transform.position=eff_pos.transform.position;

		v_se_i = (GameObject)Instantiate (v_se) as GameObject;

		// hasya runs 0.2 s after the effect spawns, so scoring lags the visual.
		Invoke("hasya",0.2f);
	}

	public void hasya(){

		hasya_tai = true;
		Invoke ("hasha_f_f", 1.0f);
		hukidashi_m.del_huki ();

		ochi_kensaku();

		DragRigidbody.score_item5h ();

		DragRigidbody.release_syori ();

		DragRigidbody.mot_item_modoshi ();

		// jiji_baba is the opposite of score_t.jiji_baba, as set by ochi_kensaku. A jiji_main
		// search gives 1 and sets item5use_jiji; an ochi_main search gives 0 and sets
		// item5use_baba.
		if (jiji_baba == 0) {
			score_t.item5use_baba = true;

		} else if (jiji_baba == 1) {
			score_t.item5use_jiji = true;
		} 



		takara_master.charas [6] = 2;

		// fw_return2 clears both side flags after 0.5 s and sets fw, and item5_fau clears both use
		// flags after 2 s.
		Invoke("fw_return2",0.5f);
		Invoke("item5_fau",2f);
	}

	void item5_fau(){

		score_t.item5use_jiji = false;
		score_t.item5use_baba = false;

	}


	void hasha_f_f(){

		hasya_tai = false;
	}

	void fw_return(){

		anim.SetBool ("fw", false);

	}
	void fw_return2(){

		anim.SetBool ("item05_l", false);
		anim.SetBool ("item05_r", false);

		anim.SetBool ("fw", true);
	}

	void ochi_kensaku(){

		if (score_t.jiji_baba == 0) {
			print ("ojioji");
			foreach (GameObject ojisan in GameObject.FindGameObjectsWithTag("jiji_main")) {
				
				DragRigidbody = ojisan.transform.gameObject.GetComponent<DragRigidbody> ();	

				// jiji_baba and DragRigidbody change only when a tagged object exists; with no
				// match, both keep their earlier values.
				jiji_baba = 1;

			}
		} else if (score_t.jiji_baba == 1) {

			foreach (GameObject obaba in GameObject.FindGameObjectsWithTag("ochi_main")) {

				DragRigidbody = obaba.GetComponent<DragRigidbody>();
				jiji_baba = 0;

			}
		}


	}


	void LateUpdate () {


	}




}
