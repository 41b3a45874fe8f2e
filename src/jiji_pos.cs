/*
 * Pins a spawned object to the Hips child of an object tagged jiji_main and passes animation
 * requests on to a jiji_mot1. FixedUpdate has two modes. With tukeru set, it follows the Hips
 * position with a floor of 1.03 on y. With item4_kaiten set, it copies the position and rotation
 * of an item object that item4_kidou or item5_kidou looked up by name. Losing that item returns it
 * to following the Hips. If the Hips object is gone, the object destroys itself. The remaining
 * public methods forward calls to jiji_mot1 unchanged.
 */
using UnityEngine;

public class jiji_pos : MonoBehaviour {
	private GameObject oya;
	private bool tukeru;
	public bool item4_kaiten;
	private Vector3 yjiku;
	public jiji_mot1 jiji_mot1;
	private GameObject item4;
	// Use this for initialization
	void Start () {
		// kidou sets tukeru to true again once it has looked up the Hips.
		tukeru = false;
		kidou ();
	}

	public void item4_kidou(){
		item4 = GameObject.Find ("item6_jiji_pos");
		item4_kaiten=true;
		// Clearing tukeru means only the item branch writes the transform during each physics
		// step.
		tukeru = false;
	}

	public void item5_kidou(){
		item4 = GameObject.Find ("item7_jiji");
		item4_kaiten=true;
		tukeru = false;
	}

	void FixedUpdate () {
		if (tukeru) {
			if(oya == null){
				Destroy (gameObject);
			}else{
				yjiku = oya.transform.position;
				// Only y is clamped. For example, Hips at (2, 0.8, 5) places this object at (2,
				// 1.03, 5).
				if (oya.transform.position.y < 1.03f) {
					yjiku.y = 1.03f;
				}
				transform.position = yjiku;
			}
		}
		if(item4_kaiten){
			// A missing item4 (the item ended, or the name found nothing) goes back to the Hips.
			if(oya == null){
				Destroy (gameObject);
			}else if(item4 == null){
				item4_kaiten = false;
				tukeru = true;
			}else{
				transform.position = item4.transform.position;
				transform.rotation = item4.transform.rotation;
			}
		}
	}
	void kidou(){
		// If several objects carry the tag, the Hips of the last one enumerated wins. If none do,
		// oya stays null, and the first FixedUpdate destroys this object because tukeru is true.
		foreach (GameObject ookiten in GameObject.FindGameObjectsWithTag("jiji_main")) {
			oya = ookiten.transform.Find ("Hips").gameObject;
		}
		tukeru = true;
	}
	public void item1_p(){
		jiji_mot1.item1_t ();
	}
	
	public void item3_p(){
		jiji_mot1.item3_t ();
	}

	public void bara1(){
		jiji_mot1.bara1 ();
	}
	public void bara2(){
		jiji_mot1.bara2 ();
	}
	public void bara3(){
		jiji_mot1.bara3 ();
	}
	public void bara4(){
		jiji_mot1.bara4 ();
	}
	public void bara5(){
		jiji_mot1.bara5 ();
	}

	public void fw_p(){
		jiji_mot1.fw_t ();
	}

	public void nage_p(){
		jiji_mot1.nage_t ();
	}
	
	public void walk_p(){
		jiji_mot1.walk_t ();
	}
	
	public void abare_p(){
		jiji_mot1.abare_t ();
	}
	
	public void item7_r_p(){
		jiji_mot1.item7_r_t ();
	}
	
	public void item7_l_p(){
		jiji_mot1.item7_l_t ();
	}

	public void item8_p(){
		jiji_mot1.item8_t ();
	}
	
	public void item2_l_p(){
		jiji_mot1.item2_l_t ();
	}
	
	public void item2_abare_p(){
		jiji_mot1.item2_abare_t ();
	}
	
	public void item2_r_p(){
		jiji_mot1.item2_r_t ();
	}
	
	public void item5_p(){
		jiji_mot1.item5_t ();
	}

}
