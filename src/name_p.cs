/*
 * Name-entry dialog. "ok_name" registers a new name and "ok_name_r" renames the stored one. Both
 * act only while score.n_f is 1, and both set it to 2 so that repeated clicks are ignored until a
 * callback decides. On success, n_f goes to 0 and the name goes to score_t and PlayerPrefs; a
 * taken name leaves n_f at 2 and shows cansel_w.
 */
using UnityEngine;

public class name_p : MonoBehaviour {

	public UIInput UIInput ;
	public GameObject oya;
	public UILabel self_name;

	public GameObject cansel_w;

	score_t score;



	public GameObject botton_se;
	public GameObject open_se;
	GameObject se_i;

	
	void Start(){
		score = GameObject.Find ("score").GetComponent<score_t>();

		open_s();
	}



	void botton_s(){
		se_i = Instantiate (botton_se) as GameObject;


	}
	void open_s(){
		
		se_i = Instantiate (open_se) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){

		if(transform.name == "ok_name" && score.n_f==1){

			score.n_f = 2;
			botton_s();
			save(UIInput.label.text);

			
		}else if( transform.name == "ok_name_r" && score.n_f==1){
			score.n_f = 2;
			botton_s();
			score.name = PlayerPrefs.GetString("name");
			
			
			renamePlayerName(score.name,  UIInput.label.text);
		}
	}

	public void save(string name){
		

		NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject>("Score");
		
		
		query.WhereEqualTo("name", name);
		

		// A name counts as free only when no Score row has it. The new row stores b_score.
		query.CountAsync((int count, NCMB.NCMBException e)=>{
			if (e == null){
				
				
				if (count == 0) {
					

					NCMB.NCMBObject obj = new NCMB.NCMBObject("Score");
					
					obj["name"] = name;
					obj["score"] = score.b_score;
					
					
					obj.SaveAsync();

					score.n_f = 0;


					// The stored name is read from the input field again, not taken from the name
					// argument.
					score.name = this.UIInput.label.text;
					
					PlayerPrefs.SetString("name", this.UIInput.label.text);
					score.name_f = 1;
					PlayerPrefs.SetInt ("name_f", 1);

					Animator ani = oya.GetComponent<Animator>();

					ani.Play("close");

					// The scene change to "ranking" is requested right after SaveAsync is started,
					// without waiting for it to finish.
					FadeManager.Instance.LoadLevel("ranking",0.3f);


				}else{

					cansel_w.SetActive(true);

				}

				


				
			}else{
				// A failed check gives the input back, as name_p2 does after a taken name.
				score.n_f = 1;
			}
		});
	}

	/// <summary>
	/// Renames every Score row named previousName. With no match nothing changes and n_f stays 2;
	/// an error gives the input back (n_f 1).
	/// </summary>
	public  void renamePlayerName(string previousName, string newName)
	{
		
		NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject>("Score");
		
		
		query.WhereEqualTo("name", previousName);
		
		
		query.FindAsync((System.Collections.Generic.List<NCMB.NCMBObject>  objList,NCMB.NCMBException e ) =>
		                {
			if(e==null){
				if(objList.Count>0)
				{
					// Every matching row gets the new name, and the closing steps and the keshi
					// invoke run once for each row.
					for(int i=0;i<objList.Count;i++)
					{
						objList[i]["name"] = newName;
						objList[i].SaveAsync();
						self_name.text = newName;

						score.name = this.UIInput.label.text;
						score.n_f = 0;
						PlayerPrefs.SetString("name", this.UIInput.label.text);


						Animator ani = oya.GetComponent<Animator>();

						ani.Play("close");

						Invoke("keshi",1.0f);
						
						
						
					}
				}
				
			}else{
				score.n_f = 1;
			}
		});
	}

	/// <summary>
	/// Hides the dialog one second after its close animation starts.
	/// </summary>
	void keshi(){
		oya.SetActive(false);

	}



}
