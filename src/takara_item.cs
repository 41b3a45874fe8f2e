/*
 * Drives one of eight item slots in the treasure-box UI, matched to its item by its own name
 * "item1" to "item8". Start greys slots whose item is out (charas 2, 3 or 4). Dragging a free slot
 * (1) spawns the item prefab under the cursor. Clicking a slot in state 2 or 4 deletes the item's
 * world clone and writes 1 back to charas and to the pri_rk save key. Update shows or hides the
 * lock overlay from score_t.item_lock.
 */
using UnityEngine;
using LitJson;

public class takara_item : MonoBehaviour {

	public CameraMove CameraMove;
	public GameObject o_item1;
	public GameObject o_item2;
	public GameObject o_item3;
	public GameObject o_item4;
	public GameObject o_item5;
	public GameObject o_item6;
	public GameObject o_item7;
	public GameObject o_item8;


			GameObject[] items = new GameObject[8];

	public GameObject item_i;
	public GameObject item_i2;
	public GameObject used;
	public GameObject used_i;
	private UISprite _sprite;
	private int self_number;
	private bool umidashi;
	private GameObject oya;
	private takara_base takara_base;
	private score_t score_t;
	private Vector3 clickPosition;
	private Vector3 screenToWorldPointPosition;
	private Ray ray;
	private RaycastHit hit;
	private takara_master takara_master;
	int[] namber = {0,1,2,3,4,5,6,7};
	int i_number_k;
	private int i_number;
	public Vector3 offset= new Vector3(0,0.218f,0);
	private Vector3 offset_used= new Vector3(0,0.01f,0);

	private hukidashi_m hukidashi_m;
	private DragRigidbody DragRigidbody;
	public GameObject modiri_s;
	private GameObject modiri_s_i;
	public GameObject dara_s;
	private GameObject dara_s_i;

	private bool ones;
	private bool col_modori;

	public GameObject u_lock;
	private bool ur;
	private takara_item_obj takara_item_obj;
	void Start () {
		score_t = GameObject.Find ("score").GetComponent<score_t> ();
		items[0] =  o_item1;
		items[1] =  o_item2;
		items[2] =  o_item3;
		items[3] =  o_item4;
		items[4] =  o_item5;
		items[5] =  o_item6;
		items[6] =  o_item7;
		items[7] =  o_item8;
		takara_master=GameObject.Find("takara").GetComponent<takara_master>();
		_sprite = GetComponent<UISprite>();
		CameraMove = GameObject.Find("camera_maneger").GetComponent<CameraMove>();
		hukidashi_m = GameObject.Find ("hukidashi_m").GetComponent<hukidashi_m>();
		used_keisan ();
		// The takara_base sits on the grandparent, two levels above this slot, so the hierarchy
		// must keep that depth.
		oya=this.gameObject.transform.parent.gameObject.transform.parent.gameObject;
		takara_base = oya.GetComponent<takara_base> ();
		ochi ();


		// When both item modes are nonzero and the character holds another item, the slot is
		// greyed and its used marker removed; col_modori lets Update restore the colour once a
		// mode is back at 0.
		if (score_t.item_mode_j == 0 || score_t.item_mode_b == 0) {

		} else {
			if (DragRigidbody.item_mot != i_number) {
				col_modori = true;
				used_syori2 ();
			}
		}
	}

	/// <summary>
	/// Sets self_number (0 to 7) and i_number (1 to 8) from the name; e.g. a slot named item3
	/// matches at a=2, takes items[2] and greys itself if charas[2] is 2, 3 or 4.
	/// </summary>
	void used_keisan() {



		foreach( int a in namber ) {
			i_number_k = a+1;

			string k = (i_number_k).ToString ();



			//現在開いている宝箱のアイテムを調べる
			if (this.transform.name == "item"+i_number_k) {

				item_i = items[a];
				self_number = a;
				i_number=a+1;
				//一個選んだら
				if (takara_master.charas [a] ==2 || takara_master.charas [a] ==3 || takara_master.charas [a] ==4) {
					used_syori ();
				}

			}
		}
	}

	void used_syori () {
		_sprite.color=new Color(0.5f,0.5f,0.5f,1);
		used_i=Instantiate(used) as GameObject;
		used_i.transform.parent = this.transform;
		used_i.transform.position=transform.position+offset_used;

	}


	void used_syori2 () {
		_sprite.color=new Color(0.5f,0.5f,0.5f,1);

		if (used_i == null) {
			return;
		}

		Destroy (used_i.gameObject);
	}

	void used_syori3 () {
		_sprite.color=new Color(1,1,1,1);
	}


	/// <summary>
	/// The world clone is found by its instance name "o_itemN(Clone)", and its floating "_pos"
	/// object is reparented under it so that Destroy removes both together.
	/// </summary>
	void return_syori () {
		col_modori = true;
		//グレー解除
		Destroy (used_i);


		if (score_t.main_tuto == 13 || score_t.main_tuto == 11) {
			score_t.main_tuto = 14;
			takara_base.shimeru ();
			takara_base.zoom_out_end ();
		}


		//アイテム親を選出
		if (i_number == 1 || i_number == 5 || i_number == 8 || i_number == 6 || i_number == 7|| i_number == 2 || i_number == 3 || i_number == 4) {
			//親も子も生きているから
			item_i2=GameObject.Find("o_item"+i_number+"(Clone)");
			//宙に浮いているオブジェクトを選出
			GameObject t=GameObject.Find("o_item"+i_number+"(Clone)_pos");
			t.transform.parent=item_i2.transform;
			//宙に浮いているオブジェクトの親をアイテムを親に指名
		} else {
			
			item_i2=GameObject.Find("o_item"+i_number+"(Clone)");
		}
		ochi ();
		if (takara_master.charas [self_number] == 2) {
			takara_master.charas [self_number] = 1;
			//親が子を元に戻す処理（リリース処理）
			//アイテム削除処理
			Destroy (item_i2);
		} else if (takara_master.charas [self_number] == 4) {
			//リリース不可アイテム

			//メカ子条件
			if (i_number == 7) {
				// Only item 7 clears the character's c_mochi when it is taken back.
				DragRigidbody.c_mochi = 0;
			}


			//吹き出し削除
			if (hukidashi_m.hukidashi_f) {
				// A speech bubble in view is removed through the character; otherwise
				// cansel_totyuu is raised for one second and cleared by huki_hukatu.
				DragRigidbody.de_fuk ();
			} else {
				hukidashi_m.cansel_totyuu=true;
				Invoke ("huki_hukatu",1);

			}
			takara_master.charas [self_number] = 1;
			//アイテム削除処理
			Destroy (item_i2);
			DragRigidbody.release_syori ();

		}


		// Writing 1 to the save key pri_rkN keeps takara_master from respawning the item on the
		// next load, since it only spawns state 2.
		takara_master.charas [self_number] = 1;
		PlayerPrefs.SetInt ("pri_rk"+i_number, 1);

	}
	void huki_hukatu () {
		hukidashi_m.cansel_totyuu = false;
	}


	void Update () {

		if (score_t.item_mode_j == 0 || score_t.item_mode_b == 0) {
			if (col_modori) {
				col_modori = false;
				used_syori3 ();
			}
		}



		// The lock overlay is only toggled for free slots (state 1), and ur stops it being set
		// again every frame.
		if (score_t.item_lock == 1) {
			if (!ur) {
				if(takara_master.charas[self_number] == 1) {
					if (this.transform.name == "item"+i_number) {
						ur=true;
						u_lock.SetActive(true);
					}
				}
			}
		}



		if (score_t.item_lock == 0) {
			if (ur) {
				if(takara_master.charas[self_number] == 1) {
					if (this.transform.name == "item"+i_number) {
						ur=false;
						u_lock.SetActive(false);
					}
				}
			}
		}




	}

	/// <summary>
	/// With either item mode at 0 any click returns the item; otherwise only the slot whose item
	/// the character holds (item_mot equals i_number) does. ones blocks repeat returns and drags
	/// for one second.
	/// </summary>
	void OnClick () {
		if ((takara_master.charas [self_number] == 2) || (takara_master.charas [self_number] == 4)) {
			
			if (score_t.item_mode_j == 0 || score_t.item_mode_b == 0) {
				if (!ones) {
					ones = true;
					Invoke ("ones_f", 1);
					modiri_s_i=Instantiate (modiri_s) as GameObject;
					return_syori ();
				}
			} else {
				//アイテム一覧
				ochi ();
				if (DragRigidbody.item_mot == i_number) {
					if (!ones) {
						ones = true;
						Invoke ("ones_f", 1);
						modiri_s_i=Instantiate (modiri_s) as GameObject;
						return_syori ();
					}
				}
			}
		}
	}

	void ones_f () {
		ones = false;
	}


	/// <summary>
	/// Takes the DragRigidbody of the last object tagged ochi_main; with none tagged the field
	/// keeps its previous value.
	/// </summary>
	void ochi () {
		GameObject[] obj = GameObject.FindGameObjectsWithTag("ochi_main");
		foreach(GameObject gObj in obj){
			DragRigidbody = gObj.transform.gameObject.GetComponent<DragRigidbody> ();
		}
	}

	/// <summary>
	/// Spawning starts only from a free slot, while items are unlocked and no return is cooling
	/// down.
	/// </summary>
	void OnDrag(Vector2 delta) {

		if (takara_master.charas [self_number] == 1) {
			if (this.transform.name == "item"+i_number) {
				if (score_t.item_lock == 0) {
					if (!ones) {
						umi ();
					}
				}
			}
		}
	}

	/// <summary>
	/// umidashi is only ever set here, so each slot spawns at most one item. The spawn point is the
	/// floor hit (z forced to 0) plus offset when the ray meets yuka or yuka_col within 100 units,
	/// else the ScreenToWorldPoint result.
	/// </summary>
	void umi () {
		
		if (!umidashi) {
			umidashi = true;
			dara_s_i=Instantiate (dara_s) as GameObject;
			CancelInvoke ("return_syori");
			//スクリーン座標をワールド座標に変換
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			hit = new RaycastHit ();
			clickPosition = Input.mousePosition;
			clickPosition.z = Camera.main.transform.position.z;
			screenToWorldPointPosition = Camera.main.ScreenToWorldPoint (clickPosition);

			if (Physics.Raycast (ray, out hit, 100)) {
				if (hit.collider.name == "yuka" || hit.collider.name == "yuka_col") {
					clickPosition = hit.point;
					clickPosition.z = 0;
					screenToWorldPointPosition = clickPosition+offset;
				}
			}
			item_i=Instantiate(item_i) as GameObject;
			item_i.transform.position = screenToWorldPointPosition;
			takara_base.shimeru ();
			takara_base.zoom_out_end ();
		}
		if (score_t.main_tuto == 5) {
			score_t.main_tuto = 6;
		}

	}
}
