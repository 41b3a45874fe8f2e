/*
 * Controls an item clone in the room, identified by its name "o_item1(Clone)" to "o_item8(Clone)".
 * A clone spawned from a free slot (charas 1) is grabbed at once by DragObject, which drags it on
 * a SpringJoint, marks it as taken out (2) and throws it on release; a restored clone (2) stays
 * kinematic. Update splits mouse input into a quick click, which hands the item to the ochi_main
 * character, and a longer hold, which grabs it again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class takara_item_obj : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	private GameObject obj;
	private GameObject ochi;

	private score_t score_t;
	public GameObject drag_obj;
	public GameObject drag_obj_i;
	private SpringJoint springJoint;
	private Rigidbody gameObjectsRigidBody;
	private float zpos;
	private int my_number;
	int[] namber = {0,1,2,3,4,5,6,7};
	int i_number_k;
	private bool release;
	private bool tyakuchi;
	private bool end_kine;
	private bool cansel_f;
	private bool hit_f;
	private string item_n;
	private CameraMove CameraMove;
	private takara_master takara_master;
	private bool isClick;
	private bool click_jyunban;
	private DragRigidbody DragRigidbody;
	private int i_number;
	private Vector3 offset= new Vector3(0,0,-3);
	public float distance2 = 0.1f;
	public bool c_motion;
	public GameObject item3_eff;
	public Transform eff_pos;
	private GameObject mot_obj;
	float takasa;
	public GameObject op_sound;
	private GameObject op_sound_i;
	public GameObject op_sound2;
	private GameObject op_sound2_i;
	public GameObject op_sound3;
	public GameObject op_sound4;
	public GameObject op_sound5;
	GameObject baba;
	int ran;
	private col_r col_r;
	private col_l col_l;
	private bool kutyu;
    void Start () {
		CameraMove = GameObject.Find("camera_maneger").GetComponent<CameraMove>();
		takara_master=GameObject.Find("takara").GetComponent<takara_master>();
		score_t = GameObject.Find ("score").GetComponent<score_t> ();
		gameObjectsRigidBody = gameObject.GetComponent<Rigidbody>();
		transform.GetComponent<Collider> ().isTrigger=true;	
		col_r = GameObject.Find ("col_r").GetComponent<col_r> ();
		col_l = GameObject.Find ("col_l").GetComponent<col_l> ();
		foreach( int a in namber ) {
			i_number_k = a+1;

			if (this.transform.name == "o_item"+i_number_k+"(Clone)") {
				my_number = i_number_k;
				i_number = a;
				// Items 6 and 7 use 1.02, item 4 uses 0.7, item 8 uses 0.9 and the rest use 0.52.
				if (my_number == 6 || my_number == 7) {
					takasa=1.02f;
				} else if (my_number == 4) {
					takasa=0.7f;
				} else if (my_number == 8) {
					takasa=0.9f;
				} else {
					takasa=0.52f;
				}
				//レイを作る
				if(takara_master.charas [a] ==1) {
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					hit = new RaycastHit ();
					CameraMove.cam_target=this.gameObject;
					CameraMove.item_c_cam ();
					StartCoroutine("DragObject",hit.distance);
				} else 	if(takara_master.charas [a] ==2) {
					gameObjectsRigidBody.isKinematic = true;	//重力をなくす
					gameObjectsRigidBody.useGravity = false;
				}
			}
		}

    }

	void Update () {
		// A press still held after ClickOn's 0.2 s click window (isClick false again,
		// click_jyunban still true) counts as a grab; pending ClickOn and end_k are cancelled so
		// the item is neither handed over nor frozen.
		if (Input.GetKey(KeyCode.Mouse0) && !isClick && click_jyunban && !score_t.obj_mot_end) {

			//渡す
			CancelInvoke ("ClickOn");
			if (end_kine) {
                CancelInvoke("end_k");
			}



			click_jyunban = false;
			//レイを作る
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			hit = new RaycastHit ();
			//アイテムを選出する処理
			if (Physics.Raycast (ray, out hit)) {
				obj = hit.collider.gameObject;
				if (obj.name == this.transform.name + "_pos"  || obj.name == this.transform.name ) {
					
					if (!takara_master.takara_used) {
						end_kine = false;
						release = false;

						score_t.obj_camera_state = true;
						//壺寄り
						CameraMove.cam_target=this.gameObject;
						CameraMove.item_c_cam ();

						//アイテム捕まえる処理へ
						StartCoroutine ("DragObject", hit.distance);
					}
				}
			}
		}

		// Each press on this item or its _pos object restarts the click window: ClickOn sets
		// isClick and click_jyunban, and ClickOff clears isClick 0.2 s later.
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			hit = new RaycastHit ();
			if (Physics.Raycast (ray, out hit)) {

				obj = hit.collider.gameObject;
				if (obj.name == this.transform.name + "_pos" || obj.name == this.transform.name ) {
					//クリック
					hit_f = true;

					if (isClick) {
						CancelInvoke ("ClickOn");
					}
						Invoke ("ClickOn", 0);
				}
			}
		}

		if (Input.GetKeyUp (KeyCode.Mouse0) && hit_f) {
			//クリック
			click_jyunban = false;
			hit_f = false;

			//子移動
			ochi_kensaku();

			// A release inside the click window hands the item over only if no box is open,
			// obj_mot_end is unset, the item is not being dragged (kutyu) and the character is
			// neither walking nor in its base state.
			if (isClick && !score_t.takara_open && !score_t.obj_mot_end && !kutyu && !DragRigidbody.walking_tra && !DragRigidbody.basestate_flag) {

				//チュートリアル
				if (score_t.main_tuto == 9) {				
					score_t.main_tuto = 10;
				}
				if(score_t.main_tuto_rock==1 || score_t.main_tuto==10) {

					item_chara_kidou ();
				}
			}

			// A release after the window ends the grab; with an item mode at 0 and no box or
			// character in use, the camera zooms out and release is set.
			if (!isClick) {
				//強制ストップ
				if (score_t.item_mode_j == 0 && takara_master.takara_used == false && CameraMove.use_baba == false && CameraMove.use_jiji == false ||
					score_t.item_mode_b == 0 && takara_master.takara_used == false && CameraMove.use_baba == false && CameraMove.use_jiji == false) {
						CameraMove.zoom_out = 2;
						release = true;
				}
			}
		}

		// Once released and touching the floor, end_k runs one second later, only once until a new
		// grab clears end_kine.
		if (release && tyakuchi) {
			if (!end_kine) {
				end_kine = true;
				Invoke ("end_k", 1);

				if (takara_master.charas [4] == 4 || takara_master.charas [5] == 4) {
					CameraMove.chara_cam ("ochi_main");
				}
			}
		}
	}


	/// <summary>
	/// Keeps the last ochi_main object found and always sets jiji_baba to 1.
	/// </summary>
	void ochi_kensaku () {
		GameObject[] obj = GameObject.FindGameObjectsWithTag("ochi_main");
		foreach(GameObject gObj in obj){
			baba=gObj;
		}
		DragRigidbody = baba.GetComponent<DragRigidbody>();
		ochi = baba;
		score_t.jiji_baba = 1;
	}




	//要素条件クリアしたら----
	void item_chara_kidou () {
		transform.GetComponent<Collider> ().isTrigger=false;	
		gameObjectsRigidBody.useGravity = false;
		ochi_kensaku ();
		//二足歩行中以外
		if (score_t.item_mode_j == 0 && DragRigidbody.foot_walk_f == false && score_t.jiji_baba == 0 || 
			score_t.item_mode_b == 0 && DragRigidbody.foot_walk_f == false && score_t.jiji_baba == 1) {

			item_bangou ();

		} else if (score_t.item_mode_j == 2 && DragRigidbody.foot_walk_f == false && score_t.jiji_baba == 0 || score_t.item_mode_b == 2 && DragRigidbody.foot_walk_f == false && score_t.jiji_baba == 1) {
					item_bangou ();
					DragRigidbody.mot_item_modoshi ();
					DragRigidbody.fw_modoshi ();
		}
	}		

	void c_haichi_z(float chara_ofset) {
		DragRigidbody.item_pos.z = DragRigidbody.item_pos.z+chara_ofset;
		col_off ();
	}
	void c_haichi_x(float chara_ofset) {
		DragRigidbody.item_pos.x = DragRigidbody.item_pos.x+chara_ofset;
		col_off ();
	}





	/// <summary>
	/// With the character at x 2 and the item at x 0, a kyori of 1.1 raises item_pos.x by 1.1 and
	/// sets r_l false; equal x changes nothing.
	/// </summary>
	void item_1_pos(float kyori) {
		if (ochi.transform.position.x > this.transform.position.x) {
			c_haichi_x (kyori);
			DragRigidbody.r_l = false;
			print ("a2");
			col_off ();
		} else 	if (ochi.transform.position.x < this.transform.position.x) {

			c_haichi_x (kyori*-1.0f);
			DragRigidbody.r_l = true;
			print ("a4");
			col_off ();
		}
	}

	void serihu () {
		if (score_t.jiji_baba == 0) {
			ran = UnityEngine.Random.Range (0, 100);
			if (ran >= 0 && ran < 50) {
				op_sound2_i=Instantiate (op_sound4) as GameObject;
			} else {
				op_sound2_i=Instantiate (op_sound5) as GameObject;
			}
		} else {
			ran = UnityEngine.Random.Range (0, 100);
			if (ran >= 0 && ran < 50) {
				op_sound2_i=Instantiate (op_sound2) as GameObject;
			} else {
				op_sound2_i=Instantiate (op_sound3) as GameObject;
			}
		}
	}

	/// <summary>
	/// Sets item_mot, item_pos and the locks obj_mot_end and item_lock, then tunes item_pos and
	/// zpow per item; e.g. item 1 adds 0.3 to item_pos.z with zpow 100. Each c_haichi call also
	/// turns the SphereCollider off.
	/// </summary>
	void item_bangou() {
		Invoke ("serihu",0.5f);
		op_sound_i=Instantiate(op_sound) as GameObject;

		DragRigidbody.item_mot = my_number;
		DragRigidbody.item_pos = this.transform.position;
		score_t.obj_mot_end = true;
		score_t.item_lock = 1;
		if (this.transform.position.z >= -2) {
			CameraMove.z_on = true;
			CameraMove.zoom_out = 1;
		}
		if (DragRigidbody.item_mot == 1) {
			c_haichi_z(0.3f);
			DragRigidbody.zpow=100;
		} else if (DragRigidbody.item_mot == 5) {
			//斜め カメラキャンセル
			CameraMove.item_cansel = true;
			item_1_pos(1.1f);
			DragRigidbody.zpow=300;
			DragRigidbody.item_eff=item3_eff;
			DragRigidbody.item_eff_pos=eff_pos;
		} else if (DragRigidbody.item_mot == 8) {
				DragRigidbody.zpow=-100;
		} else if (DragRigidbody.item_mot == 6) {
			//車輪 写真
				c_haichi_z(0f);
				DragRigidbody.zpow=100;
		} else if (DragRigidbody.item_mot == 7) {
			//元気玉
				c_haichi_z(0f);
				DragRigidbody.zpow=100;
		} else if (DragRigidbody.item_mot == 2) {
					//ロボットアーム
		} else if (DragRigidbody.item_mot == 3) {
				c_haichi_z(0.2f);
				DragRigidbody.zpow=-100;
		} else if (DragRigidbody.item_mot == 4) {
				//mobaaaa
				DragRigidbody.item_pos=eff_pos.position;
				DragRigidbody.zpow=-100;
		}
		if (score_t.jiji_baba == 0) {
			score_t.item_mode_j = 1;
		} else if (score_t.jiji_baba == 1) {
			score_t.item_mode_b = 1;
		}
	}

	public void col_on () {
		print ("o1");
		//用意スタート
		Invoke ("col_on2", 1);
	}

	public void col_on2 () {
		//用意終了
		GetComponent<SphereCollider> ().enabled = true;
	}

	public void col_off () {
		GetComponent<SphereCollider> ().enabled = false;
	}

	void ClickOn () {
		isClick = true;
		click_jyunban = true;
		Invoke ("ClickOff", 0.2f);
	}

	void ClickOff () {
		isClick = false;
	}

	/// <summary>
	/// Saves the resting position under item_fv plus the item number, which takara_master reads to
	/// respawn the item, then freezes the item as a kinematic trigger.
	/// </summary>
	void end_k () {
		PlayerPrefsX.SetVector3("item_fv"+my_number, transform.position);
		kutyu = false;
		gameObjectsRigidBody.isKinematic = true;	//重力をなくす
		gameObjectsRigidBody.useGravity = false;
		transform.GetComponent<Collider> ().isTrigger=true;
	}

	/// <summary>
	/// Physics is switched on and, unless the state is 4, charas becomes 2 and pri_rkN is saved as
	/// 2 outside tutorial step 7. The SpringJoint of a spawned drag_obj pulls the item toward the
	/// cursor.
	/// </summary>
	IEnumerator DragObject(float distance) { //掴む処理
		kutyu = true;
		score_t.obj_camera_state = true;
		//ドラッグ開始
		transform.GetComponent<Collider> ().isTrigger=false;
		gameObjectsRigidBody.isKinematic = false;
		gameObjectsRigidBody.useGravity = true;
		//取得したので宝箱が使えないように
		if (takara_master.charas [i_number] != 4) {
			takara_master.charas [i_number] = 2;
		if (score_t.main_tuto != 7) {
				PlayerPrefs.SetInt ("pri_rk" + my_number, 2);
			}
		}
		drag_obj_i=Instantiate(drag_obj) as GameObject;

		springJoint = drag_obj_i.GetComponent<SpringJoint>();
		springJoint.transform.position = this.transform.position;	//位置をAnchor.posに変更

		springJoint.connectedBody = gameObjectsRigidBody;	//SpringJointのconnectedBodyにAnchorのRigidbodyをセット
		springJoint.anchor = Vector3.zero;					//SpringJointのAnchorをゼロにする（Cubeが固まってしまうため）
		// zpos is the camera-to-item z gap; each frame the loop puts the joint zpos units along
		// the cursor ray while the left button stays down.
		zpos = Camera.main.transform.position.z - this.transform.position.z;	//Mainカメラの z-Cubeの z

		//アイテム吸い込み
		if (Physics.Raycast (ray, out hit, 100)) {
			if (hit.collider.name == "yuka") {

			}
		}


		while (Input.GetMouseButton (0)) { //左クリックし続けているとき
			ray=Camera.main.ScreenPointToRay (Input.mousePosition);
			hit = new RaycastHit ();
			takara_master.takara_used = true;
			CameraMove.item_c_cam ();
			springJoint.transform.position = ray.GetPoint (zpos);	//Updateで呼ぶと動きが激しすぎるのでコルーチンで呼ぶ

			yield return 0;
		}
        // offset starts as (0,0,-3) and becomes (0,0,5) once the item has touched the floor; a
        // release above takasa resets it, e.g. item 4 let go at y 0.8, above 0.7, gets (0,0,-3).
        if (this.transform.position.y > takasa) {
			offset = new Vector3 (0, 0, -3);
		}
		//アイテム飛ばし
		if (col_r.col_touch == true) {
			col_r.hihyouji ();
			this.transform.GetComponent<Rigidbody> ().AddForce(2, 3,-1, ForceMode.VelocityChange);
		} else if (col_l.col_touch == true) {
			col_l.hihyouji ();
			this.transform.GetComponent<Rigidbody> ().AddForce(-2, 3,-1, ForceMode.VelocityChange);
		}
		takara_master.takara_used = false;
		Destroy (drag_obj_i);
		this.GetComponent<Rigidbody> ().AddForce (offset, ForceMode.VelocityChange);
		release=true;
		score_t.obj_camera_state = false;
		CameraMove.cansel_cam ();

		//チュートリアル
		if (score_t.main_tuto == 7) {
			score_t.main_tuto = 8;
		}


	}


	void OnCollisionStay( Collision collisionInfo ) {
		
		if (collisionInfo.transform.name == "yuka" || collisionInfo.transform.name == "yuka_col") {
			offset = new Vector3 (0, 0, 5);
			tyakuchi =true;
		}
	}

	void OnCollisionExit( Collision collisionInfo ) {
		
		if (collisionInfo.transform.name == "yuka" || collisionInfo.transform.name == "yuka_col") {
			tyakuchi =false;
		}
	}
}
