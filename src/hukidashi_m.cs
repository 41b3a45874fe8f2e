/*
 * Spawns speech-bubble prefabs and keeps them on the character. Each huki method first finds the
 * character with ochi_kensaku, and most of them stop this object's AudioSource. Then umidashi
 * waits, instantiates the prefab into hu_i, positions it and scales it by depth. Update offsets
 * the bubble by pos from ochi or its Hips, and FixedUpdate pins it to ochi while huki_pos is set.
 * del_huki destroys the bubble and, for six of the prefabs, restarts the audio. hu_i refers to
 * only one bubble, so a newer one replaces the reference.
 */
using UnityEngine;
using System.Collections;

public class hukidashi_m : MonoBehaviour {

	GameObject hu_i;
//吹き出し生成
	public GameObject h01;//主人公セリフ
	public GameObject h02;
	public GameObject h03;
	public GameObject h04;
	public GameObject h05;//きのこセリフ
	public GameObject h06;//アイテムセリフ
	public GameObject h07;//歩き終わり
	public GameObject h08;//浮く吹き児かし

	GameObject ochi;
	
	GameObject ochi2;
	bool huki_pos;

	/// <summary>
	/// 0 places the bubble on ochi and 5 on kinoko. The value is also handed to umidashi as pos.
	/// </summary>
	public int r_l;
	/// <summary>
	/// 1 and 2 offset x from ochi by plus or minus pos_f; 3 and 4 do the same from the Hips child.
	/// Other values leave the bubble to FixedUpdate.
	/// </summary>
	public int pos;
	public float pos_f;

	GameObject kinoko;


	bool f_kinoko;

	/// <summary>
	/// 0 means no item bubble yet, 1 means it is requested, and 2 means it exists and hukidashi_t6
	/// refers to it.
	/// </summary>
	public int hu6first;
	hukidashi_t6 hukidashi_t6;

	public bool hukidashi_f;
	/// <summary>
	/// If this is set when umidashi wakes, that bubble is skipped.
	/// </summary>
	public bool cansel_totyuu;

	public bool hukidashi_tff;
	AudioSource audioSource;


	score_t score_t;


	// Use this for initialization
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();

		score_t = GameObject.Find ("score").GetComponent<score_t>();
	}
	
	// Update is called once per frame
	void Update () {

		if (hu_i == null) {
			return;
		} else {


			if(pos == 1){
				hu_i.transform.position = new Vector3(ochi.transform.position.x + pos_f,ochi.transform.position.y,ochi.transform.position.z);
				
			}else if(pos == 2){
				hu_i.transform.position = new Vector3(ochi.transform.position.x - pos_f,ochi.transform.position.y,ochi.transform.position.z);
				
				
			}else if(pos == 3){
				hu_i.transform.position = new Vector3(ochi2.transform.position.x + pos_f,ochi2.transform.position.y,ochi2.transform.position.z);
				
				
			}else if(pos == 4){
				hu_i.transform.position = new Vector3(ochi2.transform.position.x - pos_f,ochi2.transform.position.y,ochi2.transform.position.z);
				
				
			}

		}





	}
	
	
	
	
	void FixedUpdate () {
		
		if (huki_pos) {
			if(hu_i==null) return;
			if(ochi==null) return;

						hu_i.transform.position = ochi.transform.position;



		}
	}
	
	public void huki1(){
		
		
		ochi_kensaku ();

		
		r_l = 0;
		
		GetComponent<AudioSource>().Stop();
			
		// r_l is reset to 0 so the bubble sits on ochi. huki5, huki7 and huki8 keep the current r_l,
		// so a value of 5 speaks from kinoko, and 3 or 4 (set by item5_mot) puts it beside the Hips.
		StartCoroutine(umidashi(1.0f,h01,r_l));
		
		
		
	}


	public void huki5(){
		
		
		ochi_kensaku ();
		
		


		StartCoroutine(umidashi(1.0f,h05,r_l));
		
		
		
	}

	public void huki8(){
		
		
		ochi_kensaku ();
		
		
		
		
		GetComponent<AudioSource>().Stop();
		StartCoroutine(umidashi(1.0f,h08,r_l));
		
		
		
	}

	public void huki6(){//持ち上げる

		ochi_kensaku ();
		
		r_l = 0;
		
		StartCoroutine(umidashi(1.0f,h06,r_l));



		
		
	}
	public void huki7(){
		
		
		ochi_kensaku ();
		
		
		
		
		GetComponent<AudioSource>().Stop();
		StartCoroutine(umidashi(0f,h07,r_l));
		
		
		
	}


	public void huki2(){
		
		r_l = 0;
		
		ochi_kensaku ();
		
		GetComponent<AudioSource>().Stop();
		
		StartCoroutine(umidashi(1.0f,h02,r_l));
		
		
		
	}
	
	public void huki3(){
		
		r_l = 0;
		
		ochi_kensaku ();
		
		GetComponent<AudioSource>().Stop();
		StartCoroutine(umidashi(1.0f,h03,r_l));
		
		
		
	}
	public void huki4(){
		
		r_l = 0;
		
		ochi_kensaku ();
		
		GetComponent<AudioSource>().Stop();
		StartCoroutine(umidashi(1.0f,h04,r_l));
		
		
	}
	
	
	/// <summary>
	/// For r_l_f values other than 0 and 5, no position is set here; Update and FixedUpdate place
	/// the bubble on later frames.
	/// </summary>
	IEnumerator umidashi(float time,GameObject ob,int r_l_f) {
		
		yield return new WaitForSeconds(time);

		if (cansel_totyuu) {
			cansel_totyuu = false;
			// huki_dashi clears the flag again after two seconds, even though it was just cleared.
			Invoke ("huki_dashi",2.0f);

			yield break;
		}
		hukidashi_tff = false;


		hu_i = Instantiate (ob) as GameObject;
		hukidashi_f = true;
		pos = r_l_f;
		if (hu_i == null)
						yield break;
		
		
		if(ochi==null){
			del_huki ();
			
		}else{
			
			if(r_l_f==0){
				hu_i.transform.position = ochi.transform.position;
				
				
				
			}else if(r_l_f==5){
				
				hu_i.transform.position = kinoko.transform.position;
				
				
				
				
			}


			// The scale grows with depth either side of z 0. For z -5: 1 + 0.55 = 1.55 on x and y.
			float sc = 1 + (Mathf.Abs (ochi.transform.position.z * 0.11f));

			hu_i.transform.Find ("hu_scal").gameObject.transform.localScale = new Vector3 (sc, sc, 1);
			
			huki_pos = true;


			if(hu6first==1){

				hu6first = 2;
				hukidashi_t6 = hu_i.GetComponent<hukidashi_t6> ();
				hukidashi_t6.huki_on = true;

			}
		}
		
	}

	void huki_dashi(){

		cansel_totyuu = false;

	}
	
	/// <summary>
	/// Calls h_4t on the current bubble but keeps it alive. h_42 also stops pinning it and deletes
	/// it 0.8 s later.
	/// </summary>
	public void h_4(){
		
		hukidashi_t hukidashi_t = hu_i.GetComponent<hukidashi_t>();

		hukidashi_t.h_4t();


	}



	
	public void h_42(){
		
		
		pos = 0;
		
		huki_pos = false;

		if (hu_i == null)
			return;
		
		hukidashi_t hukidashi_t = hu_i.GetComponent<hukidashi_t>();
		
		hukidashi_t.h_4t();
		
		Invoke ("del_huki",0.8f);
		
	}

	/// <summary>
	/// The first call creates the item bubble through huki6. While hu6first is 1 (bubble pending)
	/// calls do nothing; once it is 2, the existing bubble is reused through res.
	/// </summary>
	public void h_6on(){


		if (hu6first == 0) {

						hu6first=1;
			
			huki6();


				} else if (hu6first == 2) {
			
						hukidashi_t6.huki_on = true;
						hukidashi_t6.res();


			
				}



	}
	public void h_6off(){
		
		
		
		
		hukidashi_t6.del_on = true;
		
		
		
	}



	public void del_huki(){
		
		
		if (hu_i == null)
						return;
		
		
		pos = 0;
		
		huki_pos = false;
		
		hukidashi_f = false;

		// Only these six prefab clones get bgm_des, and only for them is this object's AudioSource
		// restarted, which the huki methods stopped.
		if (hu_i.name == "hukidashi_top1(Clone)" || hu_i.name == "hukidashi_top7(Clone)" || hu_i.name == "hukidashi_top8(Clone)" || hu_i.name == "hukidashi_top3(Clone)" || hu_i.name == "hukidashi_top4(Clone)" || hu_i.name == "hukidashi_top2(Clone)") {
			
			hukidashi_t hukidashi_t = hu_i.GetComponent<hukidashi_t>();

			
			
			hukidashi_t.bgm_des();
			GetComponent<AudioSource>().Play();
			
		}
		
		
		Destroy (hu_i);
		
	}



	void ochi_kensaku(){

		string ochi_tag = "ochi_main";





		// The last object found with the tag wins for both ochi and ochi2.
		foreach (GameObject ochis in GameObject.FindGameObjectsWithTag(ochi_tag)) {

						
						ochi = ochis;

						ochi2 = ochis.transform.Find ("Hips").gameObject;
						
				}

		// With r_l 5 the bubble follows kinoko, and umidashi also takes its scale depth from it.
		if(r_l==5){
				
				ochi = kinoko;
				
		}






	}
	
}
