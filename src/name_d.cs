/*
 * Queries the NCMB Score class and counts the rows it returns into jyuni. If name_f is 0 the label
 * shows "player" plus that count; otherwise it shows the name stored in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic; 

public class name_d : MonoBehaviour {
	public UILabel label;
	int jyuni;

	score_t score;

	// Use this for initialization
	void Start () {

		score = GameObject.Find ("score").GetComponent<score_t>();

		r_name ();



	}
	

	// Update is called once per frame
	void Update () {

	}
	public void r_name(){

		
		
		NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject>("Score");
		query.OrderByDescending("score");
		
		
		query.FindAsync((List<NCMB.NCMBObject> objList ,NCMB.NCMBException e) => {
			if (e == null) {
				
				for (var i = 0; i < objList.Count; i++) {

					// jyuni is never reset, so each later r_name call adds to it. With 12 rows on
					// the first call, the label reads "player12".
					jyuni = jyuni + 1;

				}



				if(score.name_f==0){

					label.text = "player" + jyuni.ToString();
				}else{

					score.name = PlayerPrefs.GetString("name");
					label.text = score.name;
				}


				
			}
		});
	}
}
