/*
 * Drives one animated character: most public methods set an Animator parameter and a paired
 * private method clears it again, while other methods spawn sound or effect prefabs. A wandering
 * loop in ai_on_s turns the character to a random heading, walks it forward with a non-kinematic
 * Rigidbody, waits, and repeats until a random number of actions is reached; it then falls asleep
 * through neru2. Sleep and heat effects repeat through coroutines that run while zzz_ef or eff_on
 * stays true. Scoring actions spawn "+1" text and add gold until can_score clears score_start.
 * Update reads the shared flags every frame to rotate or move the body.
 */
using UnityEngine;
using System.Collections;
using System;

public class neko1 : MonoBehaviour {
	

	Animator anim;

	CameraMove2 CameraMove;

	/// <summary>
	/// Holds a roll from 0 to 399 that neru and neru2 map in blocks of 100 onto fw_s values 2 to 5.
	/// </summary>
	int fw_no;
	public int fw_s;

	public int nemuru;

	float rot_y;
	float rot_y_r;
	float rot_y_timing;
	float next_timing;

	Rigidbody rb;

	public GameObject h_eff;
	public GameObject hit_eff;
	public GameObject kemuri_eff;
	public GameObject zzz_eff;
	GameObject h_eff_i;
	GameObject zzz_eff_i;

	public GameObject eff_pos1;


	public bool eff_on;
	public bool ai_on;
	public bool ai_rot_s;
	public bool zzz_ef;

	/// <summary>
	/// koudou_kaisu is the target action count set by ai_on_g, and genzai_kaisu counts actions
	/// toward it; ai_on_s compares them.
	/// </summary>
	int koudou_kaisu;
	int genzai_kaisu;

	/// <summary>
	/// Stays true while a turn, walk and wait cycle is in progress, so ai_on_s starts no new cycle
	/// until taiki_f clears it.
	/// </summary>
	bool rot_start;
	float taiki_t;
	public bool rot_syoki;
	public bool ai_walk_s;
	public bool act2_f;
	public bool act3_f;
	public bool act2_tt;
	public bool act3_tt;
	Vector3 zVel;

	GameObject item3_m;
	item_o item_o;

	score_t score;
	public GameObject score_pos;
	public GameObject scoreTextTemplate;
	bool score_start;

	void fase_fw(){
	}
	void fase_nemu(){
	}
	void fase_ika(){
	}
	void fase_naki(){
	}
	void fase_yoro(){
	}

	void Start () {
		anim = GetComponent<Animator> ();
		CameraMove = GameObject.Find("camera_maneger").GetComponent<CameraMove2>();
		score = GameObject.Find("score").GetComponent<score_t>();
		rb = GetComponent<Rigidbody> ();
	}

	public GameObject cat1;
	public GameObject cat2;
	public GameObject dosun;
	public GameObject item1_se;
	public GameObject jyump;
	public GameObject huri;
	public GameObject bane;
	public GameObject hit3;
	public GameObject hit4;
	GameObject cat1_i;
	GameObject item_se_i;

	public bool cat1_int;
	public bool dosun_int;

	public int cat2_int;

	/// <summary>
	/// Cycles cat2_int through 0, 1, 2 and back to 0, spawning cat1 only on the step out of 0, so a
	/// sound plays on the first of every three calls.
	/// </summary>
	void nya2(){

		if (cat2_int == 0) {
			
			cat2_int = 1;
			cat1_i =  (GameObject)Instantiate (cat1);
		} else if(cat2_int == 1) {
			
			cat2_int = 2;

		} else if(cat2_int == 2) {

			cat2_int = 0;

		}

	}

	void nya(){

		if (cat1_int) {
			
			cat1_i =  (GameObject)Instantiate (cat1);
		}
	}

	void huri_f(){
		cat1_i =  (GameObject)Instantiate (huri);
	}
	void hit3_f(){
		cat1_i =  (GameObject)Instantiate (hit3);
	}
	void hit4_f(){
		cat1_i =  (GameObject)Instantiate (hit4);
	}
	void jyamp_f(){
		cat1_i =  (GameObject)Instantiate (jyump);
	}
	void bane_f(){
		cat1_i =  (GameObject)Instantiate (bane);
	}
	void chakuchi_f(){
		cat1_i =  (GameObject)Instantiate (dosun);
	}

	public void nya3(){
		cat1_i =  (GameObject)Instantiate (cat2);
	}

	void item1_se_t(){
		item_se_i =  (GameObject)Instantiate (item1_se);
	}


	/// <summary>
	/// A touch on the collider named "yuka_col" spawns the landing prefab, then dosun_int blocks
	/// further spawns until dosun_int_f clears it 3 seconds later.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.name == "yuka_col" && !dosun_int) {
			dosun_int = true;
			Invoke ("dosun_int_f", 3f);
			cat1_i =  (GameObject)Instantiate (dosun);
		}
	}

	void dosun_int_f(){
		dosun_int = false;
	}

	/// <summary>
	/// Every branch plays "fw1" and only fw_s differs; a roll of 237 gives fw_s 4. When
	/// score.main_tuto is 0 the roll is forced to 150, giving fw_s 3.
	/// </summary>
	void neru(){
		nemuru = 1;
		zzz_st ();

		fw_no = UnityEngine.Random.Range(0,400);
		if (score.main_tuto == 0) {
			fw_no = 150;
		}

		if (fw_no >= 0 && fw_no < 100) {
			anim.Play ("fw1");
			fw_s = 2;
		} else if(fw_no >= 100 && fw_no <200 ){
			anim.Play ("fw1");
			fw_s = 3;
		}else if(fw_no >= 200 && fw_no <300 ){
			anim.Play ("fw1");
			fw_s = 4;
		}else if(fw_no >= 300 && fw_no <=400 ){
			anim.Play ("fw1");
			fw_s = 5;
		}
	}

	void fw_f(){
		anim.SetBool ("fw2",false);
		anim.SetBool ("fw3",false);
		anim.SetBool ("fw4",false);
		anim.SetBool ("fw5",false);
	}

	void fw_f2(){
		anim.SetBool ("fw2_m",false);
		anim.SetBool ("fw3_m",false);
		anim.SetBool ("fw4_m",false);
		anim.SetBool ("fw5_m",false);
	}
	/// <summary>
	/// The random roll is overwritten with 250, so only the third branch runs: "fw4_m" is set and
	/// fw_s becomes 4.
	/// </summary>
	void neru2(){
		nemuru = 1;
		zzz_st ();
		fw_no = UnityEngine.Random.Range(0,400);
		fw_no = 250;
		if (fw_no >= 0 && fw_no < 100) {
			anim.SetBool ("fw2_m",true);
			fw_s = 2;
		} else if(fw_no >= 100 && fw_no <200 ){
			anim.SetBool ("fw3_m",true);
			fw_s = 3;
		}else if(fw_no >= 200 && fw_no <300 ){
			anim.SetBool ("fw4_m",true);
			fw_s = 4;
		}else if(fw_no >= 300 && fw_no <=400 ){
			anim.SetBool ("fw5_m",true);
			fw_s = 5;
		}
	}

	/// <summary>
	/// Slerp with deltaTime * 3 closes a share of the remaining angle each frame, so the turn slows
	/// as it nears the target. Each velocity is given in local space through TransformDirection; if
	/// several flags are set, act3_f overrides act2_f, which overrides ai_walk_s. The velocity only
	/// moves the body while its callers keep isKinematic false.
	/// </summary>
	void Update () {
		if (ai_rot_s) {
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0.0f, rot_y_r, 0.0f), Time.deltaTime * 3);
		}
		if (ai_walk_s) {

			zVel = Vector3.forward * 0.7f;
			rb.velocity = transform.TransformDirection(zVel);

		}

		if (act2_f) {
			zVel = Vector3.left;
			rb.velocity = transform.TransformDirection(zVel);
		}
		if (act3_f) {
			zVel = Vector3.right;
			rb.velocity = transform.TransformDirection(zVel);
		}

		if (rot_syoki) {
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0.0f, 0.0f, 0.0f), Time.deltaTime * 3);
		}
	}

	/// <summary>
	/// Snaps the height to 0 and keeps x and z.
	/// </summary>
	public void rot_syoki2(){
		transform.position = new Vector3 (transform.position.x, 0, transform.position.z);
	}

	/// <summary>
	/// Sets "mochiage" for only 0.02 seconds, making a short pulse the Animator can react to.
	/// </summary>
	public void mochiage_t(){
		anim.SetBool ("mochiage", true);
		Invoke ("mochiage_t2", 0.02f);
	}

	void mochiage_t2(){
		anim.SetBool ("mochiage", false);
	}

	public void huki(){
		rot_syoki2 ();
		anim.SetBool ("fd", true);
	}

	void huki2(){
		anim.SetBool ("fd", false);
	}

	/// <summary>
	/// Scoring runs for 2.5 seconds; with the 0.4 second interval in score_c, text spawns at about
	/// 0, 0.4 and so on up to 2.4 seconds, about seven awards.
	/// </summary>
	public void act1(){
		score_p ();
		Invoke ("can_score", 2.5f);
		anim.SetBool ("act1", true);
	}
	void act1_2(){
		anim.SetBool ("act1", false);
	}
	/// <summary>
	/// Frees the Rigidbody for 1 second and pushes it left in local space; act2_ff then makes it
	/// kinematic again. The 1 second scoring window gives about three awards.
	/// </summary>
	public void act2(){
		Invoke ("can_score", 1f);
		score_p ();
		anim.SetBool ("act2", true);
		act2_f = true;
		rb.isKinematic = false;
		Invoke ("act2_ff", 1f);
	}
	void act2_2(){
		anim.SetBool ("act2", false);
	}
	void act2_ff(){
		rb.isKinematic = true;
		act2_f = false;
	}
	public void act3(){
		Invoke ("can_score", 1f);
		score_p ();
		act3_f = true;
		rb.isKinematic = false;
		anim.SetBool ("act3", true);
		Invoke ("act3_ff", 1f);

	}
	void act3_2(){
		anim.SetBool ("act3", false);
	}
	void act3_ff(){
		rb.isKinematic = true;
		act3_f = false;
	}

	public void fw2up(){
		anim.SetBool ("fw2_up", true);
	}
	void fw2up_2(){
		anim.SetBool ("fw2_up", false);
	}
	public void fw3up(){
		anim.SetBool ("fw3_up", true);
	}
	void fw3up_2(){
		anim.SetBool ("fw3_up", false);
	}
	public void fw4up(){
		anim.SetBool ("fw4_up", true);
	}
	void fw4up_2(){
		anim.SetBool ("fw4_up", false);
	}
	public void fw5up(){
		anim.SetBool ("fw5_up", true);
	}
	void fw5up_2(){
		anim.SetBool ("fw5_up", false);
	}

	public void nade(){
		anim.Play ("nade");
	}
	void nade_2(){
		anim.SetBool ("nade", false);
	}
	public void nade_f(){
		anim.SetBool ("nade_f", true);
	}
	void nade_f2(){
	}

	public void walk_s(){
		anim.SetBool ("walk", true);
	}
	void walk_s2(){
		anim.SetBool ("walk", false);
	}

	public void n_item1(){
		anim.SetBool ("item1", true);
	}
	void n_item1_2(){
		anim.SetBool ("item1", false);
	}
	public void n_item_f(){
		anim.SetBool ("item_f", true);
	}
	void n_item1_f_2(){
		anim.SetBool ("item_f", false);
	}

	public void n_item2(){
		zzz_st ();
		anim.SetBool ("item2", true);
	}
	void n_item2_2(){
		anim.SetBool ("item2", false);
	}
	/// <summary>
	/// Expects a spawned object named exactly "o_item_3(Clone)" in the scene. item3_m and item_o
	/// are kept for item3_d and item3_df, which return early when item3_m is null.
	/// </summary>
	public void n_item3(){
		item3_m = GameObject.Find("o_item_3(Clone)");
		item_o = item3_m.GetComponent<item_o> ();
		anim.SetBool ("item3", true);
		item_o.anim.Play ("box_mot");
	}
	void n_item3_2(){
		anim.SetBool ("item3", false);
	}
	public void n_item4(){
		item3_m = GameObject.Find("o_item_4(Clone)");
		item_o = item3_m.GetComponent<item_o> ();
		anim.SetBool ("item4", true);
		item_o.anim.Play ("box_mot");
	}
	void n_item4_2(){
		anim.SetBool ("item4", false);
	}
	void item3_d(){
		if (item3_m == null) {
			return;
		}
		item_o.anim.Play ("box_mot");
	}

	public void item3_df(){
		if (item3_m == null) {
			return;
		}
		item_o.item3_end ();
	}

	/// <summary>
	/// Random.Range with integers excludes the upper bound, so a is always 5. The chain sets
	/// "item5_2" after 5 seconds and "item5_3" 5 seconds after that, with sleep effects starting at
	/// 2 seconds; cancel_i5 cancels the pending steps and ends the effect loop.
	/// </summary>
	public void n_item5_1(){
		anim.SetBool ("item5_1", true);
		int a;
		a = UnityEngine.Random.Range (5,6);
		Invoke ("zzz_st", 2f);
		Invoke ("n_item5_2",a);
	}
	void n_item5_1f(){
		anim.SetBool ("item5_1", false);
	}
	void n_item5_2(){
		anim.SetBool ("item5_2", true);
		int a;
		a = UnityEngine.Random.Range (5,6);
		Invoke ("n_item5_3",a);
	}
	void n_item5_2f(){
		anim.SetBool ("item5_2", false);
	}
	void n_item5_3(){
		anim.SetBool ("item5_3", true);
	}
	void n_item5_3f(){
		anim.SetBool ("item5_3", false);
	}

	public void cancel_i5(){
		CancelInvoke ("n_item5_2");
		CancelInvoke ("n_item5_3");
		CancelInvoke ("zzz_st");
		zzz_ef = false;
	}


	/// <summary>
	/// Starts sleep effects now and calls zzz_st again after 2 seconds; cancel_i6 cancels that
	/// pending call and clears zzz_ef so the effect loops stop.
	/// </summary>
	public void n_item6(){
		zzz_st ();
		anim.SetBool ("item6", true);
		Invoke ("zzz_st", 2f);
	}
	void n_item6_2(){
		anim.SetBool ("item6", false);
	}
	public void cancel_i6(){
		CancelInvoke ("zzz_st");
		zzz_ef = false;
	}



	public void n_item7(){
		anim.SetBool ("item7", true);
	}
	void n_item7_2(){
		anim.SetBool ("item7", false);
	}

	/// <summary>
	/// "item8" is set after 0.2 seconds and "item8_2" 20 seconds later, unless cancel_item8 cancels
	/// the second step first.
	/// </summary>
	public void n_item8(){

		Invoke ("item8_ff", 0.2f);
	}
	void item8_ff(){
		anim.SetBool ("item8", true);
		Invoke ("n_item8_2", 20f);
	}
	void n_item8f(){
		anim.SetBool ("item8", false);
	}
	void n_item8_2(){
		anim.SetBool ("item8_2", true);
	}
	void n_item8_2f(){
		anim.SetBool ("item8_2", false);
	}
	public void cancel_item8(){
		CancelInvoke ("n_item8_2");
	}



	public void walk_fs(){
		anim.SetBool ("walk_f", true);
		Invoke ("walk_fs2", 0.2f);
	}

	void walk_fs2(){
		anim.SetBool ("walk_f", false);
	}
	void heat_eff(){

		h_eff_i =  (GameObject)Instantiate (h_eff);
		h_eff_i.transform.position = eff_pos1.transform.position;

	}

	void zzz_efff(){

		zzz_eff_i =  (GameObject)Instantiate (zzz_eff);
		zzz_eff_i.transform.position = eff_pos1.transform.position;

	}

	public void eff_st(){
		eff_on = true;
		StartCoroutine ("eff_loop");
	}
	/// <summary>
	/// The coroutine checks zzz_ef only after each 4 second wait, so clearing the flag can leave
	/// one more wait before it stops.
	/// </summary>
	void zzz_st(){
		zzz_ef = true;
		StartCoroutine ("zz_m");
	}

	IEnumerator eff_loop() {
		while (eff_on) {
			heat_eff ();
			yield return new WaitForSeconds (1.0f);
		}
	}

	/// <summary>
	/// Integer Range(3,6) gives 3 to 5 actions; the loop begins after a 1 second delay passed as
	/// the coroutine's time argument.
	/// </summary>
	public void ai_on_g(){
		ai_on = true;

		koudou_kaisu = UnityEngine.Random.Range (3,6);
		StartCoroutine ("ai_on_s", 1f);
	}

	IEnumerator zz_m() {
		while (zzz_ef) {
			zzz_efff ();
			yield return new WaitForSeconds (4f);
		}
	}

	/// <summary>
	/// Checks once per frame while ai_on holds. With koudou_kaisu 3, the first two counts each
	/// start a turn and walk, and the third calls neru2 and ends the loop, so there are
	/// koudou_kaisu minus one walks.
	/// </summary>
	IEnumerator ai_on_s(float time) {
		yield return  new WaitForSeconds (time);

			while (ai_on) {
				eff_on = false;

				if (rot_start == false) {
					genzai_kaisu += 1;
					 
					if (koudou_kaisu == genzai_kaisu) {
						genzai_kaisu = 0;
						neru2 ();
						ai_on = false;

					} else {
						rot_start = true;
						ai_rot ();
					}
				}



				yield return null;
			}
	}

	/// <summary>
	/// Picks an absolute world yaw between -100 and 100 degrees, turns toward it for 0.5 to 1.2
	/// seconds, then rot_f starts the walk.
	/// </summary>
	void ai_rot(){
		rot_y_r = UnityEngine.Random.Range(-100f,100f);
		rot_y_timing = UnityEngine.Random.Range(0.5f,1.2f);

		ai_rot_s = true;
		walk_s ();
		Invoke ("rot_f", rot_y_timing);
	}


	/// <summary>
	/// Range(1f,1f) always returns 1, so the walk lasts 1 second at 0.7 units per second forward.
	/// </summary>
	void rot_f(){
		ai_rot_s = false;
		rot_y_timing = UnityEngine.Random.Range(1f,1f);

		ai_walk_s = true;
		rb.isKinematic = false;
		Invoke ("walk_fo", rot_y_timing);
	}

	/// <summary>
	/// Stops the walk and makes the body kinematic, then waits 1 to 3 seconds before taiki_f lets
	/// ai_on_s start the next cycle.
	/// </summary>
	void walk_fo(){
		walk_fs ();
		ai_walk_s = false;
		rb.isKinematic = true;
		taiki_t = UnityEngine.Random.Range(1f,3f);
		Invoke ("taiki_f", taiki_t);
	}

	void taiki_f(){
		rot_start = false;
	}

	/// <summary>
	/// Places the hit effect 0.3 units right of and above eff_pos1.
	/// </summary>
	public void hit_eff_s(){

		h_eff_i =  (GameObject)Instantiate (hit_eff);
		float xx_pos = eff_pos1.transform.position.x + 0.3f;
		float y_pos = eff_pos1.transform.position.y + 0.3f;
		h_eff_i.transform.position = new Vector3 (xx_pos,y_pos,eff_pos1.transform.position.z);
	}

	void kemuri_eff_s(){

		h_eff_i =  (GameObject)Instantiate (kemuri_eff);
		h_eff_i.transform.position = transform.position;
	}

	/// <summary>
	/// Clearing ai_on ends the ai_on_s loop at its next frame, and the CancelInvoke calls drop any
	/// pending step. This differs from ai_cancel2 only in the walk_fs pulse.
	/// </summary>
	public void ai_cancel(){
		rot_start = false;
		ai_rot_s = false;
		ai_walk_s = false;
		rb.isKinematic = true;
		ai_on = false;
		walk_fs ();
		genzai_kaisu = 0;
		CancelInvoke ("ai_rot");
		CancelInvoke ("rot_f");
		CancelInvoke ("walk_fo");
		CancelInvoke ("taiki_f");
	}
	public void ai_cancel2(){
		rot_start = false;
		ai_rot_s = false;
		ai_walk_s = false;
		rb.isKinematic = true;
		ai_on = false;
		genzai_kaisu = 0;
		CancelInvoke ("ai_rot");
		CancelInvoke ("rot_f");
		CancelInvoke ("walk_fo");
		CancelInvoke ("taiki_f");
	}

	public void score_p(){
		score_start = true;
		StartCoroutine (score_c(0.4f, 1, "+1"));
	}
	public void can_score(){
		score_start = false;
	}

	/// <summary>
	/// Each pass spawns a label from the template at score_pos, adds plus_p to score.gold_t and
	/// waits time seconds; the loop ends at the first check after can_score clears score_start.
	/// </summary>
	IEnumerator score_c(float time, int plus_p, string plus_pst) {
		Vector3 scal_i = new Vector3 (0.07f, 0.07f, 0.15f);
		while (score_start) {

		GameObject scoreText = (GameObject) Instantiate(scoreTextTemplate);

		TextMesh label = scoreText.transform.GetComponent<TextMesh>();
		label.text = plus_pst;

		scoreText.transform.position = score_pos.transform.position;
		scoreText.transform.localScale = scal_i;

		scoreText.transform.GetComponent<TextMesh>().color = Color.white;

			score.gold_t = score.gold_t + plus_p;
			// Saves the running total under "gold_t" after every award, not once when scoring
			// ends.
			PlayerPrefs.SetInt ("gold_t", score.gold_t);

		yield return new WaitForSeconds(time);
		}
	}

}
