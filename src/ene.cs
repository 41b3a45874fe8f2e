/*
 * Enemy whose hit points are shown on a TextMesh. Player hits lower hp and add gold to score_t; at
 * zero the enemy pays t_gold and destroys itself. Objects tagged ene_ball instead end a ball when
 * they touch the player. Setting shingun_ene to 1 starts a 2.5-unit advance along -z.
 */
using UnityEngine;

public class ene : MonoBehaviour {
   
    public  int  hp;
    public GameObject eff1;
    public GameObject eff2;
    GameObject eff_i;	
	public int shingun_ene = 0;   
	float dis_k;
	Vector3 target_pos;
	public GameObject scoreText;
    TextMesh label;
    UILabel label_g;
	score_t score;
	public GameObject ch;
	Animator anim;
	ene_matome ene_matome;
	public int d_gold;
	public int t_gold;
	public GameObject hit_se;
		public GameObject hit_se2;
	GameObject se_i;
	// Use this for initialization
	void Start () {
		// Only ene-tagged objects fetch label, score, anim and ene_matome, so the hit and gold
		// paths rely on that tag.
		if(transform.tag == "ene"){
			
     label = scoreText.transform.GetComponent<TextMesh>();	//取得
     label.text = hp.ToString();
		score = GameObject.Find("score").GetComponent<score_t>();
    	anim = ch.GetComponent<Animator>();
    	this.ene_matome = GameObject.Find("ene_matome").GetComponent<ene_matome>();
    }
	}

	
	// Update is called once per frame
	void Update () {
		// State 1 fixes the target once and may play warai, then state 2 eases toward it each
		// frame. At 60 fps, Time.deltaTime*4 closes about 6.7% of the remaining gap per frame;
		// within 0.01 the enemy snaps to the target and returns to 0.
		if(shingun_ene==1){
			float z = transform.position.z-2.5f;
			target_pos=new Vector3(transform.position.x,transform.position.y,z);
			if(transform.tag == "ene" && this.ene_matome.warai_f == 1){
			anim.Play("warai");
		}
			shingun_ene = 2;
		}
		if(shingun_ene==2){
		transform.position=Vector3.Lerp(transform.position,target_pos,Time.deltaTime*4.0f);
		dis_k=Vector3.Distance(transform.position,target_pos);
		if(dis_k<0.01f){
		   transform.position = target_pos;
		   shingun_ene = 0;
		   
		}
	}		
		
	
	}
	
	void gold(int kazu){
		
		score.gold = score.gold + kazu;
		label_g = GameObject.Find ("score_g0").GetComponent<UILabel> ();
		label_g.text = score.gold.ToString ();  
		
	}
	
	/// <summary>
	/// Same as gold, but removes the enemy afterwards.
	/// </summary>
	void gold_t(int kazu){
		
		score.gold = score.gold + kazu;
		label_g = GameObject.Find ("score_g0").GetComponent<UILabel> ();
		label_g.text = score.gold.ToString ();  
		Destroy(this.gameObject);
		
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.tag=="Player"){
			anim.Play("dm");

			eff_i = (GameObject)Instantiate (eff1);
			eff_i.transform.position = transform.position; 
			// Each player collision costs 1 hp and fills hitu_gage. Reaching exactly 0 pays t_gold
			// and destroys the enemy; otherwise d_gold is paid and the label is updated.
			hp = hp - 1;
						hitu_gage h_gage = GameObject.Find ("hitu_gage").GetComponent<hitu_gage> ();
		h_gage.gage_up();
			if(hp==0){
			 gold_t(t_gold);		
			}else{	
			gold(d_gold);
			label.text = hp.ToString();	
			}
		}		
	}
	
	void OnTriggerEnter (Collider col){
		
		if(col.gameObject.tag=="Player" && transform.tag=="ene_ball"){
			se_i=(GameObject)Instantiate(hit_se2);
	     pl pl = GameObject.Find("taisou_low").GetComponent<pl> ();
		pl.end_boll(1);
	     Destroy (this.gameObject);

		}		
		
		if(col.gameObject.tag=="spat" && transform.tag=="ene"){
			
		eff_i=(GameObject)Instantiate(eff2);
		eff_i.transform.position = transform.position; 			
	    gold_t(t_gold);
		}			
		
	}	
	
	public void continue_s () {
	     Destroy (this.gameObject);
	}
	public void hp1 () {
	// An hp of 7 or less dies at once. Higher hp drops to 1 without gold, so 12 becomes 1.
	if(hp<=7){
		eff_i=(GameObject)Instantiate(eff2);
		eff_i.transform.position = transform.position; 			
	    gold_t(t_gold);
	}else{
		hp = 1;
		label.text = hp.ToString();			
	}
	}
	public void hp2 (int dameg) {
	// Damage equal to or above hp kills, as with hp 4 and dameg 4. hp 10 with dameg 3 leaves 7 and
	// pays d_gold.
	if(hp<=dameg){
		eff_i=(GameObject)Instantiate(eff2);
		eff_i.transform.position = transform.position; 			
	    gold_t(t_gold);
	}else{
		hp = hp-dameg;
		gold(d_gold);
		label.text = hp.ToString();			
	}
	}	
	
	
}
