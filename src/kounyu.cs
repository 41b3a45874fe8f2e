/*
 * Handles the shop panel's buttons for buying and equipping items, deciding the action from the
 * button's own name. For items 2 to 10, a tap with the hitu flag at 0 tries a purchase through
 * kounyu_keisan, and a later tap with the flag at 1 equips the item into the slot chosen by
 * slot_all.sentaku_sl. Equipping writes the item number into soubi1, soubi2 or soubi3 and clears a
 * duplicate from another slot with the kaburi methods. soubi_s then saves it, refreshes the slot
 * displays and closes the panel. Gold and ownership flags live on the shared score_t object and
 * are mirrored to PlayerPrefs.
 */
using UnityEngine;

public class kounyu : MonoBehaviour {
	private score_t score;
	/// <summary>
	/// slot_s is refreshed after every purchase and every equip; slot_1 to slot_3 are refreshed
	/// only after an equip.
	/// </summary>
	public slot_s slot_s;
	public slot_s slot_1;
	public slot_s slot_2;
	public slot_s slot_3;
	/// <summary>
	/// Each kakaku_h call redraws one shop entry after a purchase; ky11 refreshes only the first
	/// two.
	/// </summary>
	public kakaku_l kakaku_l;
	public kakaku_l kakaku_l2;
	public kakaku_l kakaku_l3;
	public slot_all slot_all;
	public GameObject oya;
	public GameObject eff;
	/// <summary>
	/// se_i and eff_i keep only the latest instantiated sound or effect.
	/// </summary>
	private GameObject eff_i;
	public GameObject tarinai;
	public GameObject no_se;
	public GameObject yes_se;
	public GameObject wi_se;
	public GameObject kou_se;
	private GameObject se_i;
	// Use this for initialization
	void Start () {
	
		score= GameObject.Find("score").GetComponent<score_t>();//スコアー読み込み
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shared tail of every equip: it saves under the given key and clears w_rock. It then
	/// recomputes the three slot displays and slot_s and rebuilds the selection panel. Finally it
	/// plays the close animation, and kesu deactivates oya after 0.5 s.
	/// </summary>
	void soubi_s(string save,int syurui){
	
		PlayerPrefs.SetInt (save, syurui);
		slot_all.w_rock=0;

		slot_1.s_keisan ();
		slot_2.s_keisan ();
		slot_3.s_keisan ();
		slot_s.s_keisan ();
		slot_all.sentak_panel ();
		
		 
		Animator control = oya.GetComponent<Animator> ();
		control.Play ("close");
		Invoke ("kesu", 0.5f);
		

	}
	/// <summary>
	/// Runs after slot 1 receives item kazu, so the same item is not held in two slots. Only the
	/// first match is cleared, soubi2 before soubi3, and the cleared slot is saved as 0.
	/// </summary>
	void kaburi1(int kazu){
		if(score.soubi2==kazu){
			score.soubi2=0;
			
			PlayerPrefs.SetInt("soubi2",0);
		}else if (score.soubi3==kazu){
			score.soubi3=0;
			
			PlayerPrefs.SetInt("soubi3",0);
		}
		
	}
	/// <summary>
	/// Same rule for slot 2, checking soubi1 before soubi3.
	/// </summary>
	void kaburi2(int kazu){
			if(score.soubi1==kazu){
				score.soubi1=0;
				
				PlayerPrefs.SetInt("soubi1",0);
			}else if (score.soubi3==kazu){
				score.soubi3=0;
				
				PlayerPrefs.SetInt("soubi3",0);
			}
			
		}
	/// <summary>
	/// Same rule for slot 3, checking soubi1 before soubi2.
	/// </summary>
	void kaburi3(int kazu){
			if(score.soubi1==kazu){
				score.soubi1=0;
				
				PlayerPrefs.SetInt("soubi1",0);
			}else if (score.soubi2==kazu){
				score.soubi2=0;
				
				PlayerPrefs.SetInt("soubi2",0);
			}
			
		}


	void OnClick(){

		// Item 1 has no purchase step and can always be equipped. A sentaku_sl outside 0 to 2
		// equips nothing, but the sound still plays.
		if (transform.name == "ky1") {
	se_i= Instantiate (yes_se) as GameObject;
			if(slot_all.sentaku_sl==0){
				score.soubi1=1;
				kaburi1(score.soubi1);
				soubi_s("soubi1",score.soubi1);
				
			}else if (slot_all.sentaku_sl==1){
				score.soubi2=1;
				kaburi2(score.soubi2);
				soubi_s("soubi2",score.soubi2);
				
			}else if (slot_all.sentaku_sl==2){
				score.soubi3=1;
				kaburi3(score.soubi3);
				soubi_s("soubi3",score.soubi3);
				
			}	
			
		} else if (transform.name == "ky2") {
	se_i= Instantiate (yes_se) as GameObject;

			// A tap with the flag at 0 buys the item; it is not equipped until a later tap reaches
			// the flag-1 branch.
			if(score.hitu2 ==0){

				// The key string must equal the flag's PlayerPrefs key, since kounyu_keisan stores
				// 1 under it.
				bool a=kounyu_keisan("hitu2",score.hitu2_kakaku);

				if(a==true){
					// The in-memory flag is set only after a successful purchase, and before the
					// kakaku_h refreshes, which read it.
					score.hitu2=1;



					kakaku_l.kakaku_h();
					kakaku_l2.kakaku_h();
					kakaku_l3.kakaku_h();
					
				}
				
				
			} else if(score.hitu2 ==1){
				

				
				if(slot_all.sentaku_sl==0){
			
					score.soubi1=2;

					// The score field is set before kaburi1, so the new value is what duplicates
					// are compared against. For example, equipping item 2 in slot 1 clears soubi2
					// or soubi3 if either already holds 2.
					kaburi1(score.soubi1);
					soubi_s("soubi1",score.soubi1);
				
				}else if (slot_all.sentaku_sl==1){
					score.soubi2=2;

					kaburi2(score.soubi2);
					soubi_s("soubi2",score.soubi2);
					
				}else if (slot_all.sentaku_sl==2){
					score.soubi3=2;

					kaburi3(score.soubi3);
					soubi_s("soubi3",score.soubi3);
					
				}			
		
			}
			
		} else if (transform.name == "ky3") {
	se_i= Instantiate (yes_se) as GameObject;

			if(score.hitu3==0){

				bool a=kounyu_keisan("hitu3",score.hitu3_kakaku);

				if(a==true){
					score.hitu3=1;

					kakaku_l.kakaku_h();
					kakaku_l2.kakaku_h();
					kakaku_l3.kakaku_h();
					
				}
				
				
			} else if(score.hitu3==1){
				

				
				if(slot_all.sentaku_sl==0){
					
					score.soubi1=3;


					kaburi1(score.soubi1);
					soubi_s("soubi1",score.soubi1);
					
				}else if (slot_all.sentaku_sl==1){
					score.soubi2=3;


					kaburi2(score.soubi2);
					soubi_s("soubi2",score.soubi2);
					
				}else if (slot_all.sentaku_sl==2){
					score.soubi3=3;

					kaburi3(score.soubi3);
					soubi_s("soubi3",score.soubi3);
					
				}			
				
			}
			
		}  else if (transform.name == "ky4") {
	se_i= Instantiate (yes_se) as GameObject;

			if(score.hitu4==0){

				bool a=kounyu_keisan("hitu4",score.hitu4_kakaku);

				if(a==true){
					score.hitu4=1;


					kakaku_l.kakaku_h();
					kakaku_l2.kakaku_h();
					kakaku_l3.kakaku_h();
					
				}
				
				
			} else if(score.hitu4==1){
				
				

				
				if(slot_all.sentaku_sl==0){
					
					score.soubi1=4;

					kaburi1(score.soubi1);
					soubi_s("soubi1",score.soubi1);
					
				}else if (slot_all.sentaku_sl==1){
					score.soubi2=4;

					kaburi2(score.soubi2);
					soubi_s("soubi2",score.soubi2);
					
				}else if (slot_all.sentaku_sl==2){
					score.soubi3=4;

					kaburi3(score.soubi3);
					soubi_s("soubi3",score.soubi3);
					
				}			
				
			}
			
		}  else if (transform.name == "ky5") {
	se_i= Instantiate (yes_se) as GameObject;

			if(score.hitu5==0){

				bool a=kounyu_keisan("hitu5",score.hitu5_kakaku);

				if(a==true){
					score.hitu5=1;


					kakaku_l.kakaku_h();
					kakaku_l2.kakaku_h();
					kakaku_l3.kakaku_h();
					
				}
				
				
			} else if(score.hitu5==1){
				
				

				
				if(slot_all.sentaku_sl==0){
					
					score.soubi1=5;


					kaburi1(score.soubi1);
					soubi_s("soubi1",score.soubi1);
					
				}else if (slot_all.sentaku_sl==1){
					score.soubi2=5;


					kaburi2(score.soubi2);
					soubi_s("soubi2",score.soubi2);
					
				}else if (slot_all.sentaku_sl==2){
					score.soubi3=5;

					kaburi3(score.soubi3);
					soubi_s("soubi3",score.soubi3);
					
				}			
				
			}
			
		}  else if (transform.name == "ky6") {
	se_i= Instantiate (yes_se) as GameObject;

			if(score.hitu6==0){

				bool a=kounyu_keisan("hitu6",score.hitu6_kakaku);

				if(a==true){
					score.hitu6=1;


					kakaku_l.kakaku_h();
					kakaku_l2.kakaku_h();
					kakaku_l3.kakaku_h();
					
				}
				
				
			} else if(score.hitu6==1){
				

				
				if(slot_all.sentaku_sl==0){
					
					score.soubi1=6;
					

					kaburi1(score.soubi1);
					soubi_s("soubi1",score.soubi1);
					
				}else if (slot_all.sentaku_sl==1){
					score.soubi2=6;


					kaburi2(score.soubi2);
					soubi_s("soubi2",score.soubi2);
					
				}else if (slot_all.sentaku_sl==2){
					score.soubi3=6;

					kaburi3(score.soubi3);
					soubi_s("soubi3",score.soubi3);
					
				}			
				
			}
			
		}  else if (transform.name == "ky7") {
	se_i= Instantiate (yes_se) as GameObject;

			if(score.hitu7==0){

				bool a=kounyu_keisan("hitu7",score.hitu7_kakaku);

				if(a==true){
					score.hitu7=1;


					kakaku_l.kakaku_h();
					kakaku_l2.kakaku_h();
					kakaku_l3.kakaku_h();
					
				}
				
				
			} else if(score.hitu7==1){
				

				
				if(slot_all.sentaku_sl==0){
					
					score.soubi1=7;


					kaburi1(score.soubi1);
					soubi_s("soubi1",score.soubi1);
					
				}else if (slot_all.sentaku_sl==1){
					score.soubi2=7;


					kaburi2(score.soubi2);
					soubi_s("soubi2",score.soubi2);
					
				}else if (slot_all.sentaku_sl==2){
					score.soubi3=7;

					kaburi3(score.soubi3);
					soubi_s("soubi3",score.soubi3);
					
				}			
				
			}
			
		}  else if (transform.name == "ky8") {
	se_i= Instantiate (yes_se) as GameObject;

			if(score.hitu8==0){

				bool a=kounyu_keisan("hitu8",score.hitu8_kakaku);

				if(a==true){
					score.hitu8=1;


					kakaku_l.kakaku_h();
					kakaku_l2.kakaku_h();
					kakaku_l3.kakaku_h();
					
				}
				
				
			} else if(score.hitu8==1){
				

				
				if(slot_all.sentaku_sl==0){
					
					score.soubi1=8;


					kaburi1(score.soubi1);
					soubi_s("soubi1",score.soubi1);
					
				}else if (slot_all.sentaku_sl==1){
					score.soubi2=8;


					kaburi2(score.soubi2);
					soubi_s("soubi2",score.soubi2);
					
				}else if (slot_all.sentaku_sl==2){
					score.soubi3=8;

					kaburi3(score.soubi3);
					soubi_s("soubi3",score.soubi3);
					
				}			
				
			}
			
		}  else if (transform.name == "ky9") {
	se_i= Instantiate (yes_se) as GameObject;

			if(score.hitu9==0){

				bool a=kounyu_keisan("hitu9",score.hitu9_kakaku);

				if(a==true){
					score.hitu9=1;


					kakaku_l.kakaku_h();
					kakaku_l2.kakaku_h();
					kakaku_l3.kakaku_h();
					
				}
				
				
			} else if(score.hitu9==1){
				

				
				if(slot_all.sentaku_sl==0){
					
					score.soubi1=9;

					kaburi1(score.soubi1);
					soubi_s("soubi1",score.soubi1);
					
				}else if (slot_all.sentaku_sl==1){
					score.soubi2=9;

					kaburi2(score.soubi2);
					soubi_s("soubi2",score.soubi2);
					
				}else if (slot_all.sentaku_sl==2){
					score.soubi3=9;

					kaburi3(score.soubi3);
					soubi_s("soubi3",score.soubi3);
					
				}			
				
			}
			
		}  else if (transform.name == "ky10") {
	se_i= Instantiate (yes_se) as GameObject;

			if(score.hitu10==0){

				bool a=kounyu_keisan("hitu10",score.hitu10_kakaku);

				if(a==true){
					score.hitu10=1;


					kakaku_l.kakaku_h();
					kakaku_l2.kakaku_h();
					kakaku_l3.kakaku_h();
					
				}
				
				
			} else if(score.hitu10==1){
				

				
				if(slot_all.sentaku_sl==0){
					
					score.soubi1=10;


					kaburi1(score.soubi1);
					soubi_s("soubi1",score.soubi1);
					
				}else if (slot_all.sentaku_sl==1){
					score.soubi2=10;

					kaburi2(score.soubi2);
					soubi_s("soubi2",score.soubi2);
					
				}else if (slot_all.sentaku_sl==2){
					score.soubi3=10;

					kaburi3(score.soubi3);
					soubi_s("soubi3",score.soubi3);
					
				}			
				
			}
			
		} else if (transform.name == "ky11") {
	// There is no gold check or kounyu_keisan call here: hitu11 is granted directly and saved,
	// with the purchase sound and effect.
	se_i= Instantiate (yes_se) as GameObject;
			// This first refresh still sees hitu11 as it was; the second pair, after the flag is
			// set, shows the new state.
			kakaku_l.kakaku_h();
			kakaku_l2.kakaku_h();

			se_i= Instantiate (kou_se) as GameObject;
			eff_i= Instantiate (eff) as GameObject;
			score.hitu11=1;
			PlayerPrefs.SetInt("hitu11",score.hitu11);
			
			
			kakaku_l.kakaku_h();
			kakaku_l2.kakaku_h();
			
		}  else if (transform.name == "tarinai") {
			// Clears w_rock as soubi_s does, and closes the panel without saving anything.
			se_i= Instantiate (no_se) as GameObject;
			slot_all.w_rock=0;
		
			Animator control = oya.GetComponent<Animator> ();
			control.Play("close");
			Invoke("kesu",0.5f);

		} else if (transform.name == "ending") {
			
			ending();
		}
		// This is a separate if rather than else-if, but the name can match only one string, so
		// only one branch ever runs.
		if (transform.name == "kn") {
			se_i= Instantiate (no_se) as GameObject;
			slot_all.w_rock=0;
			
			Animator control = oya.GetComponent<Animator> ();
			control.Play("close");
			Invoke("kesu",0.5f);
			
		} 
	}

	void ending()
	{
		// A Japanese system language plays tall/scene1; every other language plays tall/scene1e.
		if( "Japanese" != Application.systemLanguage.ToString() )
		{
			Novel.NovelSingleton.StatusManager.callJoker("tall/scene1e",string.Empty);
		}
		else
		{
			Novel.NovelSingleton.StatusManager.callJoker("tall/scene1",string.Empty);
		}
	}

	void kesu(){


		oya.SetActive(false);
	}

	/// <summary>
	/// Runs 0.5 s after a failed purchase, after the close animation has started. It shows the
	/// tarinai panel with its sound and hides oya.
	/// </summary>
	void kesu2(){
		se_i= Instantiate (wi_se) as GameObject;
		tarinai.SetActive(true);
		oya.SetActive(false);
	}

	/// <summary>
	/// Returns true only if the purchase went through. For example, gold_t 500 with kane 300 leaves
	/// amari1 at 200, which is saved as the new gold. With gold_t 200, amari1 is -100, nothing is
	/// changed and the panel closes toward kesu2. A price equal to gold_t is allowed and leaves 0.
	/// </summary>
	bool kounyu_keisan(string save,int kane){


		int amari1=score.gold_t-kane;
		bool kounyu_f=false;
		if(amari1<0){

			Animator control=oya.GetComponent<Animator>();
			control.Play("close");
			Invoke("kesu2",0.5f);


		}else{
			se_i= Instantiate (kou_se) as GameObject;
			eff_i= Instantiate (eff) as GameObject;
			// Saves the ownership flag under the caller's key; the caller sets the matching score
			// field.
			PlayerPrefs.SetInt(save,1);
			score.gold_t=amari1;
			
			PlayerPrefs.SetInt("gold_t",amari1);
			slot_s.s_keisan ();
			kounyu_f=true;
			
			// Each successful purchase also adds one to ougisyo, which kakaku_l's kounyu_p11 entry
			// compares with 10.
			score.ougisyo=score.ougisyo+1;
			PlayerPrefs.SetInt("ougisyo",score.ougisyo);

			return kounyu_f;

		}
		return kounyu_f;
	}

}
