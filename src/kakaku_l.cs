/*
 * Sets up the price and buy/equip display of one shop entry, choosing its behaviour from the
 * GameObject's own name. Start runs kakaku_h once, and kounyu calls kakaku_h again on its kakaku_l
 * references after a purchase so the entry redraws. kakaku_h reads the hitu flags on the shared
 * score_t object: through kakaku_keisan, a flag of 0 shows the price object kakaku_o and any other
 * value shows kounyu_o. Entries named s_take only swap those two objects, while kounyu_p entries
 * also toggle the buy and equip label pairs.
 */
using UnityEngine;

public class kakaku_l : MonoBehaviour {

	/// <summary>
	/// Looked up by name every time kakaku_h runs, so the method also works when another script
	/// calls it before Start.
	/// </summary>
	score_t score;
	/// <summary>
	/// Private and set only inside kakaku_keisan, from kakaku_o's UILabel, and only when the
	/// checked flag is 0.
	/// </summary>
	UILabel kakaku_label;
	public UILabel kakaku_label2;  //玉が必要な所
	public UILabel kakaku_label3;  //王木の書

	/// <summary>
	/// Hidden only in the kounyu_p11 branch, once hitu11 is nonzero.
	/// </summary>
	public GameObject cl_key ;



	/// <summary>
	/// kakaku_o holds the price UILabel and is shown while the entry's hitu flag is 0; kounyu_o is
	/// shown in its place once the flag is set.
	/// </summary>
	public GameObject kakaku_o;
	public GameObject kounyu_o;



	/// <summary>
	/// These are toggled as two pairs: the kounyu pair is shown while the flag is 0 and the soubi
	/// pair once it is nonzero; kounyu_p1 always shows the soubi pair.
	/// </summary>
	public GameObject kounyu_label;
	public GameObject soubi_label;
	public GameObject kounyu_label_n;
	public GameObject soubi_label_n;

	// Use this for initialization


	void Start () {
	
// Draws the initial state; later refreshes come from outside calls to kakaku_h.
kakaku_h();

	}



	/// <summary>
	/// A GameObject whose name matches no branch only gets the score lookup, and nothing on screen
	/// changes.
	/// </summary>
	public void kakaku_h(){

		score = GameObject.Find ("score").GetComponent<score_t> ();//スコアー読み込み
	if (transform.name == "s_take2") {

			// kakaku_keisan must run first because it is what assigns kakaku_label, so setting the
			// text before it would use an unassigned label.
			kakaku_keisan(score.hitu2);

			if(score.hitu2==0){
				kakaku_label.text=score.hitu2_kakaku.ToString();
			}

		} else if (transform.name == "s_take3") {
			kakaku_keisan(score.hitu3);

			if(score.hitu3==0){
				kakaku_label.text=score.hitu3_kakaku.ToString();

			}

		} else if (transform.name == "s_take4") {
			kakaku_keisan(score.hitu4);
			if(score.hitu4==0){
				kakaku_label.text=score.hitu4_kakaku.ToString();
				
			}
			
		} else if (transform.name == "s_take5") {
			kakaku_keisan(score.hitu5);
			if(score.hitu5==0){
				kakaku_label.text=score.hitu5_kakaku.ToString();
				
			}
			
		} else if (transform.name == "s_take6") {
			kakaku_keisan(score.hitu6);
			if(score.hitu6==0){
				kakaku_label.text=score.hitu6_kakaku.ToString();
				
			}
			
		} else if (transform.name == "s_take7") {
			kakaku_keisan(score.hitu7);
			if(score.hitu7==0){
				kakaku_label.text=score.hitu7_kakaku.ToString();
				
			}
			
		} else if (transform.name == "s_take8") {
			kakaku_keisan(score.hitu8);
			if(score.hitu8==0){
				kakaku_label.text=score.hitu8_kakaku.ToString();
				
			}
			
		} else if (transform.name == "s_take9") {
			kakaku_keisan(score.hitu9);
			if(score.hitu9==0){
				kakaku_label.text=score.hitu9_kakaku.ToString();
				
			}
			
		} else if (transform.name == "s_take10") {
			kakaku_keisan(score.hitu10);
			if(score.hitu10==0){
				kakaku_label.text=score.hitu10_kakaku.ToString();
				
			}
			
		} else if (transform.name == "s_take11") {
			// Uses the two public labels instead of kakaku_label, showing pri_rk9 and ougisyo
			// rather than a price.
			kakaku_keisan(score.hitu11);
			if(score.hitu11==0){
			
				kakaku_o.SetActive(true);
				kounyu_o.SetActive(false);
				
					kakaku_label2.text=score.pri_rk9.ToString();
					kakaku_label3.text=score.ougisyo.ToString();
				
			}else{

		kakaku_o.SetActive(false);
				kounyu_o.SetActive(true);

			}
			
		}  else if (transform.name == "kounyu_p1") {
			
			// No flag is checked here, so this entry always shows the equip labels.
			kounyu_label.SetActive(false);
			soubi_label.SetActive(true);
			
			kounyu_label_n.SetActive(false);
			soubi_label_n.SetActive(true);
			
		} else if (transform.name == "kounyu_p2") {
			kakaku_keisan(score.hitu2);

			if(score.hitu2==0){
				kakaku_label.text=score.hitu2_kakaku.ToString();

			kounyu_label.SetActive(true);
			soubi_label.SetActive(false);
			
			kounyu_label_n.SetActive(true);
			soubi_label_n.SetActive(false);
			
			}else{

				kounyu_label.SetActive(false);
				soubi_label.SetActive(true);
				
				kounyu_label_n.SetActive(false);
				soubi_label_n.SetActive(true);

			}
			
		} else if (transform.name == "kounyu_p3") {
			kakaku_keisan(score.hitu3);

			if(score.hitu3==0){
				kakaku_label.text=score.hitu3_kakaku.ToString();

				kounyu_label.SetActive(true);
				soubi_label.SetActive(false);
				
				kounyu_label_n.SetActive(true);
				soubi_label_n.SetActive(false);
				
			}else{
				
				kounyu_label.SetActive(false);
				soubi_label.SetActive(true);
				
				kounyu_label_n.SetActive(false);
				soubi_label_n.SetActive(true);
				
			}
			
		} else if (transform.name == "kounyu_p4") {
			kakaku_keisan(score.hitu4);
			if(score.hitu4==0){
				kakaku_label.text=score.hitu4_kakaku.ToString();
				
				kounyu_label.SetActive(true);
				soubi_label.SetActive(false);
				
				kounyu_label_n.SetActive(true);
				soubi_label_n.SetActive(false);
				
			}else{
				
				kounyu_label.SetActive(false);
				soubi_label.SetActive(true);
				
				kounyu_label_n.SetActive(false);
				soubi_label_n.SetActive(true);
				
			}
			
		} else if (transform.name == "kounyu_p5") {
		
			kakaku_keisan(score.hitu5);
			if(score.hitu5==0){
				kakaku_label.text=score.hitu5_kakaku.ToString();
				
				kounyu_label.SetActive(true);
				soubi_label.SetActive(false);
				
				kounyu_label_n.SetActive(true);
				soubi_label_n.SetActive(false);
				
			}else{
				
				kounyu_label.SetActive(false);
				soubi_label.SetActive(true);
				
				kounyu_label_n.SetActive(false);
				soubi_label_n.SetActive(true);
				
			}
			
		} else if (transform.name == "kounyu_p6") {
			kakaku_keisan(score.hitu6);
			if(score.hitu6==0){
				kakaku_label.text=score.hitu6_kakaku.ToString();
				
				kounyu_label.SetActive(true);
				soubi_label.SetActive(false);
				
				kounyu_label_n.SetActive(true);
				soubi_label_n.SetActive(false);
				
			}else{
				
				kounyu_label.SetActive(false);
				soubi_label.SetActive(true);
				
				kounyu_label_n.SetActive(false);
				soubi_label_n.SetActive(true);
				
			}
			
		} else if (transform.name == "kounyu_p7") {
			kakaku_keisan(score.hitu7);
			if(score.hitu7==0){
				kakaku_label.text=score.hitu7_kakaku.ToString();
				
				kounyu_label.SetActive(true);
				soubi_label.SetActive(false);
				
				kounyu_label_n.SetActive(true);
				soubi_label_n.SetActive(false);
				
			}else{
				
				kounyu_label.SetActive(false);
				soubi_label.SetActive(true);
				
				kounyu_label_n.SetActive(false);
				soubi_label_n.SetActive(true);
				
			}
			
		} else if (transform.name == "kounyu_p8") {
			kakaku_keisan(score.hitu8);
			if(score.hitu8==0){
				kakaku_label.text=score.hitu8_kakaku.ToString();
				
				kounyu_label.SetActive(true);
				soubi_label.SetActive(false);
				
				kounyu_label_n.SetActive(true);
				soubi_label_n.SetActive(false);
				
			}else{
				
				kounyu_label.SetActive(false);
				soubi_label.SetActive(true);
				
				kounyu_label_n.SetActive(false);
				soubi_label_n.SetActive(true);
				
			}
			
		} else if (transform.name == "kounyu_p9") {
		
			kakaku_keisan(score.hitu9);
			if(score.hitu9==0){
				kakaku_label.text=score.hitu9_kakaku.ToString();
				
				kounyu_label.SetActive(true);
				soubi_label.SetActive(false);
				
				kounyu_label_n.SetActive(true);
				soubi_label_n.SetActive(false);
				
			}else{
				
				kounyu_label.SetActive(false);
				soubi_label.SetActive(true);
				
				kounyu_label_n.SetActive(false);
				soubi_label_n.SetActive(true);
				
			}
			
		} else if (transform.name == "kounyu_p10") {
		
			kakaku_keisan(score.hitu10);
			if(score.hitu10==0){
				kakaku_label.text=score.hitu10_kakaku.ToString();
				
				kounyu_label.SetActive(true);
				soubi_label.SetActive(false);
				
				kounyu_label_n.SetActive(true);
				soubi_label_n.SetActive(false);
				
			}else{
				
				kounyu_label.SetActive(false);
				soubi_label.SetActive(true);
				
				kounyu_label_n.SetActive(false);
				soubi_label_n.SetActive(true);
				
			}
			
		}
	else if (transform.name == "kounyu_p11"){
			
// Unlike the other entries, kakaku_keisan is not called, so visibility here is set entirely by the
// branches below.
if(score.hitu11==0){
kakaku_label2.text=score.pri_rk9.ToString();
kakaku_label3.text=score.ougisyo.ToString();

// The price object appears only when ougisyo is exactly 10 and pri_rk9 exactly 1. For example,
// ougisyo 9 falls to the else, which hides both kakaku_o and kounyu_o and shows kounyu_label.
if(score.ougisyo==10 && score.pri_rk9==1){
				kakaku_o.SetActive(true);
				kounyu_o.SetActive(false);
}else{
	

	kakaku_o.SetActive(false);
	kounyu_label.SetActive(true);
	kounyu_o.SetActive(false);
}


}else{
	cl_key.SetActive(false);

	kakaku_o.SetActive(false);
	kounyu_o.SetActive(true);
	
	kounyu_label.SetActive(false);
	
}
		
}
		
}
	
	/// <summary>
	/// sumi is the hitu flag being checked: 0 shows kakaku_o and hides kounyu_o, and any other
	/// value, not just 1, does the reverse.
	/// </summary>
	void kakaku_keisan(int sumi){


		if(sumi==0){
			kakaku_o.SetActive(true);

			// kakaku_o is activated first, then its UILabel is cached for the caller's text
			// assignment.
			kakaku_label=kakaku_o.GetComponent<UILabel>();
			kounyu_o.SetActive(false);
		}else{
			kakaku_o.SetActive(false);
			kounyu_o.SetActive(true);
		}

		}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
