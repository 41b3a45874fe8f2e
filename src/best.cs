/*
 * Fills a best-score label from score_t. When a prize rank is recorded, it shows syutoku and prize
 * and hides rock. The GameObject's name, best2 through best9, decides which pri_scN and pri_rkN
 * pair is read; any other name leaves the label untouched.
 */
using UnityEngine;

public class best : MonoBehaviour {

	// Use this for initialization
	UILabel label;
	score_t score;
	public GameObject syutoku;
	public GameObject prize;
	public GameObject rock;
	void Start () {
		score = GameObject.Find("score").GetComponent<score_t>();
		label = transform.GetComponent<UILabel>();
		
		 pri_kensaku();
		
	}
	public void pri_kensaku () {
		// Looks up score and label again, so the method also works when it is called before this
		// object's Start.
		score = GameObject.Find("score").GetComponent<score_t>();
		label = transform.GetComponent<UILabel>();
		
		if(transform.name == "best2"){
			label.text = score.pri_sc2.ToString();	
			
			 // A null syutoku skips the reveal. With a rank above 0, such as pri_rk2 = 1, syutoku
			 // and prize turn on and rock turns off.
			 if(syutoku!=null&&score.pri_rk2>0){
			 	syutoku.SetActive (true);
			    rock.SetActive (false);
			 	prize.SetActive (true);
			 }
		}else if(transform.name == "best3"){
			label.text = score.pri_sc3.ToString();		
			if(syutoku!=null&&score.pri_rk3>0){
			 	syutoku.SetActive (true);
			    rock.SetActive (false);
			 	prize.SetActive (true);
			 }
		}else if(transform.name == "best4"){
			label.text = score.pri_sc4.ToString();	
			if(syutoku!=null&&score.pri_rk4>0){
			 	syutoku.SetActive (true);
			    rock.SetActive (false);
			 	prize.SetActive (true);
			 }			
		}else if(transform.name == "best5"){
			label.text = score.pri_sc5.ToString();		
			if(syutoku!=null&&score.pri_rk5>0){
			 	syutoku.SetActive (true);
			    rock.SetActive (false);
			 	prize.SetActive (true);
			 }		
		}else if(transform.name == "best6"){
			label.text = score.pri_sc6.ToString();	
			if(syutoku!=null&&score.pri_rk6>0){
			 	syutoku.SetActive (true);
			    rock.SetActive (false);
			 	prize.SetActive (true);
			 }			
		}else if(transform.name == "best7"){
			label.text = score.pri_sc7.ToString();	
			if(syutoku!=null&&score.pri_rk7>0){
			 	syutoku.SetActive (true);
			    rock.SetActive (false);
			 	prize.SetActive (true);
			 }		
		}else if(transform.name == "best8"){
			label.text = score.pri_sc8.ToString();	
			if(syutoku!=null&&score.pri_rk8>0){
			 	syutoku.SetActive (true);
			    rock.SetActive (false);
			 	prize.SetActive (true);
			 }		
		}else if(transform.name == "best9"){
			label.text = score.pri_sc9.ToString();	
			// best9 only turns syutoku on and leaves rock and prize as they are.
			if(syutoku!=null&&score.pri_rk9>0){
			 	syutoku.SetActive (true);
			 }		
		}		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
