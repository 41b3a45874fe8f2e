/*
 * Ball that keeps a fixed speed when it hits enemies and walls, and counts itself out when it
 * reaches the end trigger.
 */
using UnityEngine;

public class boll : MonoBehaviour {

	Rigidbody rb;
	int hit;
    pl pl;
	public GameObject hit_se;
	GameObject se_i;
	public Xft.XWeaponTrail SimpleTrail;
	
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		pl = GameObject.Find("taisou_low").GetComponent<pl> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.tag=="ene"||collision.gameObject.tag=="kabe"){

			se_i=(GameObject)Instantiate(hit_se);
			// Keeps the direction but resets the speed to 50 after each bounce.
			rb.velocity=rb.velocity.normalized*50;
		}		
	}
	void OnTriggerEnter (Collider col){
		
		if(col.gameObject.tag=="end"){
			SimpleTrail.dest();
			pl = GameObject.Find("taisou_low").GetComponent<pl> ();
     		pl.bool_dest=pl.bool_dest+1;
       // The last ball to arrive (the third when boll_kosu is 3) resets the counter, stores its
       // position in modori_ichi, calls end_bolls_s and sets ai_modo to 3.
       if(pl.bool_dest==pl.boll_kosu){
     		print("bool+"+transform.name);
     		pl.bool_dest = 0;
       		pl.modori_ichi = transform.position;  
       		pl.end_bolls_s();
     	    pl.ai_modo=3;
       	}
     		// Every ball reaching end is destroyed, whether or not it completed the count.
     		Destroy(gameObject);
		}		
		
	}		
}
