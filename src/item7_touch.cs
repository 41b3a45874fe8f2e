/*
 * Turns a click on this object into the return of an item. While hit_mode is on and the mouse is
 * held, a raycast that hits an object with this object's name clears hit_mode and finds the
 * ochi_main character's DragRigidbody. If a character is found, it raises kota_hasha for one
 * second and calls a return method chosen by the clicked name.
 */
using UnityEngine;

public class item7_touch : MonoBehaviour {

	public bool hit_mode;

	DragRigidbody DragRigidbody;

	Ray ray;
	RaycastHit hit;
	GameObject obj;
	GameObject ochi;

	public bool kota_hasha;

	GameObject jiji;
	GameObject baba;
	score_t score_t;

	// Use this for initialization
	void Start () {
		score_t = GameObject.Find ("score").GetComponent<score_t> ();

	}

	// Update is called once per frame
	void Update () {
	
		if(hit_mode&&Input.GetKey(KeyCode.Mouse0)){

			ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			hit = new RaycastHit();

			if(Physics.Raycast(ray, out hit)){

				obj = hit.collider.gameObject;

				print("obj+"+obj.name);
				print("transform.name+"+transform.name);
	

				if(obj.name==transform.name){

					hit_mode=false;
		
					ochi_kensaku ();

					// Without an ochi_main character, the click is used up but nothing is
					// returned.
					if (ochi == null) {
						
					} else {

						kota_hasha = true;
						Invoke ("kota_hasha_f", 1.0f);


						// The name decides the call. item3 uses item3_modoshi; items 1, 2, 4, 6
						// and 8 use item_mot_flo; item7 and any other name use item7_modoshi. The
						// last case also moves main_tuto from 11 or 13 to 14.
						if (obj.name == "o_item3(Clone)_pos") {

							print ("aaa");
							DragRigidbody.item3_modoshi ();

						} else if (obj.name == "o_item1(Clone)_pos" || obj.name == "o_item2(Clone)_pos" || 
						           obj.name == "o_item4(Clone)_pos" || obj.name == "o_item6(Clone)_pos" || obj.name == "o_item8(Clone)_pos") {
							print ("obj+" + obj);
							DragRigidbody.item_mot_flo ();
						} else if (obj.name == "o_item7(Clone)_pos") {
							print ("obj+" + obj);
							DragRigidbody.item7_modoshi ();
						} else {

							if (score_t.main_tuto == 13||score_t.main_tuto==11) {
								score_t.main_tuto = 14;
							}
							DragRigidbody.item7_modoshi ();


						}

					}
				}

			}


		}



	}

	void kota_hasha_f(){


		kota_hasha = false;


	}

	/// <summary>
	/// Only the ochi_main tag is searched. With no match, ochi keeps its earlier value, which is
	/// null on first use.
	/// </summary>
	void ochi_kensaku(){
		foreach (GameObject oti in GameObject.FindGameObjectsWithTag("ochi_main")) {
			DragRigidbody = oti.GetComponent<DragRigidbody>();
			ochi = oti;
		}
	}
}
