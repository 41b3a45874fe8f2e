/*
 * Handles mouse and touch input for one cat model and for item objects that can be placed and
 * thrown, and steers the main camera after them. Update turns each press, hold, move and release
 * into steps of the isClick state machine. A short tap makes the cat react. Holding fills a
 * UISprite gauge and then starts a spring-joint drag coroutine. Moving more than 20 pixels strokes
 * the cat, and a tap on an item sends the cat walking to it. Invoke chains (rot_f → rot_f2 →
 * huki2, and huki → huki2) return the cat to AI control, and cancel_set clears them before a new
 * chain starts. FixedUpdate moves the camera and walks the cat, and array_rot starts an item
 * effect that ends on a 40 second timer or on a tap.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System.Linq;
using UniRx;

public class CameraMove2 : MonoBehaviour
{
	/// <summary>
	/// Shared by Update, DragObject and DragObject2. Later branches read whatever the most recent
	/// raycast left here, so the order of raycasts matters.
	/// </summary>
	Ray ray;
	RaycastHit hit;
	public Camera MainCamera;
	public Camera MainCamera2;

	score_t score;

	public Vector3 cam_target_pos;

	/// <summary>
	/// Scratch vectors that hold camera goal positions: follow (pos2), height reset (pos3) and zoom
	/// (pos4).
	/// </summary>
	Vector3 camera_pos2 = new Vector3(0f, 0f, 0f);
	Vector3 camera_pos3 = new Vector3(0f, 0f, 0f);
	Vector3 camera_pos4 = new Vector3(0f, 0f, 0f);

	float camera_pos_x;

	float camera_dis_x;
	float camera_dis_y;
	float camera_dis_z;

	float cam_target_x;
	float cam_target_y;

	GameObject camera_obj;

	public GameObject cam_target;

	/// <summary>
	/// While true, FixedUpdate eases the camera height toward 0.7, and Update snaps it to exactly
	/// 0.7 once it is between 0.65 and 0.75.
	/// </summary>
	public bool moto;

	public double power = 2.0;

	/// <summary>
	/// 1 eases the camera z toward 9, and 2 eases it toward 5.5; zoom_out_defo then resets it to 0.
	/// </summary>
	public int zoom_out;
	/// <summary>
	/// While true and cam_target is set, FixedUpdate keeps the camera following cam_target through
	/// ochi_oikake. While it is true, a press off the cat does not start a map swipe.
	/// </summary>
	public bool item_cam_f;
	public bool MapSwipe_f;
	public bool item_cansel;

	string tag_name_p;

	/// <summary>
	/// Makes sure zoom_out_defo is scheduled only once per zoom-in.
	/// </summary>
	bool ones;

	public bool use_baba;
	public bool use_jiji;
	public bool z_on;

	public GameObject drag_obj;

	Vector3 offset;

	col_r col_r;
	col_l col_l;

	public bool rot_neko;
	GameObject rot_obj;

	GameObject tap_obj;

	Vector3 huki_pos;
	/// <summary>
	/// True while the cat is being dragged. Most tap and hold branches require it to be false, and
	/// huki2 clears it.
	/// </summary>
	public bool sw_on;
	/// <summary>
	/// Set by a tap reaction and cleared by rot_f2, so a new hold cannot start until the reaction
	/// has finished.
	/// </summary>
	public bool st_on;
	Vector3 touchStartPos;
	Vector3 touchEndPos;

	Vector3 tapStartPos;
	Vector3 tapEndPos;
	bool isFlick;
	/// <summary>
	/// Gesture state: 0 idle, 1 pressed on a baba or o_item collider, 2 after 0.2 s (gauge
	/// filling), 3 gauge full, 4 drag started, 10 moved more than 20 pixels (stroking), 50 item
	/// drag running.
	/// </summary>
	public int isClick;
	/// <summary>
	/// Screen distance from the press point to the current pointer. The 20-pixel threshold
	/// separates hold from stroke.
	/// </summary>
	float dis_frick;

	public GameObject t_ui;
	UISprite sliderCtrl;

	/// <summary>
	/// Delay in seconds before rot_f runs after a reaction. It keeps its previous value when fw_s
	/// is outside 2 to 5.
	/// </summary>
	float m_time;
	/// <summary>
	/// Cycles 0 → 1 → 2 → 0 on each awake tap, choosing act1, act2 or act3 in turn.
	/// </summary>
	public int mot_s;

	/// <summary>
	/// 0 not stroking, 1 stroking with zoom-in running, 2 zoom-in reached fild_mini.
	/// </summary>
	public int nadenade;
	/// <summary>
	/// While true, Update widens both cameras' field of view back to 35.
	/// </summary>
	public bool cam_modoshi;

	/// <summary>
	/// Field of view the stroke zoom narrows to (20, set in Start).
	/// </summary>
	float fild_mini;

	float taiki_timing;

	public bool ai_on;

	public int item_mot;
	public int item_mode_j;

	/// <summary>
	/// 1 while an existing item is being repositioned, 2 while an item is held, 0 again once
	/// obj_kaihou sees it land. Any nonzero value blocks the held-button handling in Update.
	/// </summary>
	public int item_lock;

	/// <summary>
	/// 0 no item, 1 item chosen, 2 cat walking to it, 4 ended by a tap, 11 to 18 effect of item 1
	/// to 8 running.
	/// </summary>
	public int item_use;

	/// <summary>
	/// Any nonzero value stops Update from handling the mouse at all. It is not set in this class.
	/// </summary>
	public int item_ui_lock;

	public bool neko_jyoutai;

	public GameObject o_item1;
	public GameObject o_item2;
	public GameObject o_item3;
	public GameObject o_item4;
	public GameObject o_item5;
	public GameObject o_item6;
	public GameObject o_item7;
	public GameObject o_item8;
	GameObject o_item_i;

	Vector3 clickPosition;
	Vector3 screenToWorldPointPosition;

	neko1 neko1;

	public GameObject neko_model;
	public GameObject neko_model_f;

	bool obj_neko;

	public takara_master takara_master;

	bool zero_ichi;

	/// <summary>
	/// Kind (1 to 8) of the item chosen in the last item_naiyou call. The start and end routines
	/// branch on it.
	/// </summary>
	int item_no;

	/// <summary>
	/// 1 turns the cat toward item_pos. 2 means the cat has arrived and array_rot waits for it to
	/// face forward. 0 means neither.
	/// </summary>
	int walking_rot;

	/// <summary>
	/// item_walk moves the cat to the item's first position, and item_walk2 moves it for one second
	/// toward item_pos2.
	/// </summary>
	bool item_walk;
	bool item_walk2;

	Vector3 start_pos;

	float dis_ochi;
	bool idou_one;

	Vector3 _move;
	/// <summary>
	/// Frame count passed to MoveAnime.GetDisplacement, recomputed each step as distance × 40.
	/// </summary>
	float _MAX_FRAME = 30f;

	bool item_mode_f;
	GameObject o_item;
	Vector3 item_pos;

	/// <summary>
	/// While true, FixedUpdate pins the cat's position and rotation to o_item6_pos (the anchor for
	/// items 6 and 7).
	/// </summary>
	bool item6_tuizui;
	GameObject o_item6_pos;

	public GameObject item_se;
	GameObject item_se_i;

	item_o item_o;

	public GameObject tuch_se;
	GameObject tuch_se_i;

	public tuto_m tuto_m;

	Rigidbody[] rigidBodies;

	Animator anim;

	Collider col;

	GameObject Hips;
	GameObject[] boness;

	int aa;

	// Use this for initialization
	void Start()
	{
		// Only one pointer is tracked, so Input.mousePosition always follows a single finger.
		Input.multiTouchEnabled = false;

		score = GameObject.Find("score").GetComponent<score_t>();

		this.col_r = GameObject.Find("col_r").GetComponent<col_r>();
		this.col_l = GameObject.Find("col_l").GetComponent<col_l>();

		sliderCtrl = t_ui.transform.GetComponent<UISprite>();
		sliderCtrl.fillAmount = 0;

		fild_mini = 20;

		// The scene cat is a new instance of the neko_model_f prefab; the neko_model field is
		// overwritten with that instance.
		neko_model = Instantiate( neko_model_f) as GameObject;
		this.neko1 = neko_model.GetComponent<neko1>();

		anim = neko_model.GetComponent<Animator>();


		// Collider を取得
		col = neko_model.GetComponent<Collider>();

		// GameObject.Find searches by name across the scene, so this returns whichever object
		// named Hips it finds first.
		Hips = GameObject.Find("Hips");

		print("Hips+" + Hips);

		//スケルトンの要素のPosition、Rotationを変更することで動かすため各パーツのRigidbodyを取得する
		rigidBodies = Hips.GetComponentsInChildren<Rigidbody>();

		// Marks the first launch as done both on score_t and in PlayerPrefs, so later runs see
		// saisyo as nonzero.
		if (score.saisyo == 0)
		{
			score.saisyo = 1;
			PlayerPrefs.SetInt("saisyo",1);
		}
	}

	/// <summary>
	/// Returns the last object that FindGameObjectsWithTag lists for the tag, or null when none has
	/// it.
	/// </summary>
	GameObject serchTag(string tagName)
	{
		GameObject foundObj = null;
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tagName))
		{
			foundObj = obj;
		}

		return foundObj;
	}

	// Update is called once per frame
	void Update()
	{
		// Ends the height reset that FixedUpdate eases, so the camera settles at exactly 0.7
		// instead of creeping toward it forever.
		if (moto)
		{
			if (MainCamera.transform.position.y > 0.65)
			{
				if (MainCamera.transform.position.y < 0.75)
				{
					camera_pos3 = MainCamera.transform.position;
					camera_pos3.y = 0.7f;
					MainCamera.transform.position = camera_pos3;
					moto = false;
				}
			}
		}

		// Widens 0.4 degrees per frame; from the stroke minimum of 20 it takes about 38 frames to
		// reach 35, where both cameras are snapped.
		if (cam_modoshi)
		{
			if (MainCamera.fieldOfView < 35)
			{
				MainCamera.fieldOfView = MainCamera.fieldOfView + 0.4f;
				MainCamera2.fieldOfView = MainCamera.fieldOfView + 0.4f;
			}
			else if (cam_modoshi && MainCamera.fieldOfView >= 35)
			{
				cam_modoshi = false;
				MainCamera.fieldOfView = 35;
				MainCamera2.fieldOfView = 35;
			}
		}

		// Runs every frame the button is held. Each branch below advances isClick only from a
		// specific earlier state.
		if (Input.GetKey(KeyCode.Mouse0) && item_lock == 0 && item_ui_lock == 0)
		{
			touchEndPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);

			dis_frick = Vector3.Distance(touchEndPos, touchStartPos);

			if (item_use == 0)
			{
				// Touching during AI mode takes control back and stops the camera follow.
				if (ai_on)
				{
					ai_on = false;
					item_cam_f = false;
				}
				// First held frame: raycast up to 500 units, and a press on a baba-tagged bone or
				// an o_item clone enters state 1. ClickOff promotes it to 2 after 0.2 s.
				if (isClick == 0 && dis_frick <= 20 && sw_on == false && st_on == false && item_lock == 0)
				{
					ray = MainCamera.ScreenPointToRay(Input.mousePosition);

					cancel_set();

					if (Physics.Raycast(ray, out hit, 500))
					{
						print("hit.collider.gameObject+" + hit.collider.gameObject);

						if ((hit.collider.gameObject.tag == "baba") || hit.collider.gameObject.name.IndexOf("o_item") == 0)
						{
							isClick = 1;
							print("isClick=1;");
							cam_target = hit.collider.gameObject;
							Invoke("ClickOff", 0.2f);
						}
					}
				}
				// Hold gauge: 0.085 per frame, so filling it takes at least 12 frames. ClickOff2
				// runs only when fillAmount equals 1.
				if (isClick == 2 && dis_frick <= 20 && sw_on == false && st_on == false && item_lock == 0 && score.mochiage_rock == 1)
				{
					sliderCtrl.fillAmount = sliderCtrl.fillAmount + 0.085f;
					if (sliderCtrl.fillAmount == 1)
					{
						ClickOff2();
					}
				}

				// Moving more than 20 pixels during a tap or a hold turns it into a stroke (state
				// 10). ClickOff and ClickOff2 leave state 10 untouched.
				if ((isClick == 1 && dis_frick > 20) || (isClick == 2 && dis_frick > 20 && sw_on == false))
				{
					sliderCtrl.fillAmount = 0;
					isClick = 10;
				}

				// Gauge full and pointer still within 20 pixels: state 4 starts the drag. hit
				// still holds the earlier raycast that found the bone or item.
				if (dis_frick <= 20 && isClick == 3 && sw_on == false && st_on == false && item_lock == 0 && score.mochiage_rock == 1)
				{
					isClick = 4;
					sliderCtrl.fillAmount = 0;

					if (hit.collider.gameObject.tag == "baba")
					{
						moto = false;

						cam_target = hit.collider.gameObject;
						StartCoroutine(DragObject());
					}
					else if (hit.collider.gameObject.name.IndexOf("o_item") == 0)
					{
						item_lock = 1;
						moto = false;
						// The clone name selects the item kind passed to obj_sai_haichi; other
						// o_item names still set item_lock to 1 without starting a drag.
						if (hit.collider.gameObject.name == "o_item_1(Clone)")
						{
							obj_sai_haichi(1, hit.collider.gameObject);
						}
						else if (hit.collider.gameObject.name == "o_item_2(Clone)")
						{
							obj_sai_haichi(2, hit.collider.gameObject);
						}
						else if (hit.collider.gameObject.name == "o_item_3(Clone)")
						{
							obj_sai_haichi(3, hit.collider.gameObject);
						}
						else if (hit.collider.gameObject.name == "o_item_4(Clone)")
						{
							obj_sai_haichi(4, hit.collider.gameObject);
						}
						else if (hit.collider.gameObject.name == "o_item_5(Clone)")
						{
							obj_sai_haichi(5, hit.collider.gameObject);
						}
						else if (hit.collider.gameObject.name == "o_item_6(Clone)")
						{
							obj_sai_haichi(6, hit.collider.gameObject);
						}
						else if (hit.collider.gameObject.name == "o_item_7(Clone)")
						{
							obj_sai_haichi(7, hit.collider.gameObject);
						}
						else if (hit.collider.gameObject.name == "o_item_8(Clone)")
						{
							obj_sai_haichi(8, hit.collider.gameObject);
						}
					}
				}
				// Stroking, which needs drag_rock unlocked: only the first contact with the cat in
				// a stroke (nadenade 0 → 1) scores and plays effects.
				if (isClick == 10 && dis_frick > 20 && sw_on == false && st_on == false && item_lock == 0 && score.drag_rock == 1)
				{
					ray = MainCamera.ScreenPointToRay(Input.mousePosition);

					if (Physics.Raycast(ray, out hit, 500))
					{
						if (hit.collider.gameObject.name.IndexOf("neko_m") == 0)
						{
							cam_target = hit.collider.gameObject;
							if (this.neko1.nemuru == 0)
							{
								this.neko1.rot_syoki = true;
								if (nadenade == 0)
								{
									nadenade = 1;
									this.neko1.score_p();
									this.neko1.nade();
									this.neko1.eff_st();
									this.neko1.ai_cancel();
									// The first stroke ever shows tutorial t27 after 1.5 s.
									if (score.s_drag_rock == 0)
									{
										score.s_drag_rock = 1;
										Invoke("tuto27k", 1.5f);
									}
								}
							}
							else if (this.neko1.nemuru == 1)
							{
								if (nadenade == 0)
								{
									nadenade = 1;
									this.neko1.score_p();
									this.neko1.eff_st();
								}
							}
						}
					}
				}
				if (nadenade == 1)
				{
					// Narrows 0.4 degrees per frame; from 35 down to 20 takes about 38 frames.
					// MainCamera2 runs 0.4 ahead during the ramp, and both snap to fild_mini at
					// the end.
					if (MainCamera.fieldOfView > fild_mini)
					{
						MainCamera.fieldOfView = MainCamera.fieldOfView - 0.4f;
						MainCamera2.fieldOfView = MainCamera.fieldOfView - 0.4f;
					}
					else if (nadenade == 1 && MainCamera.fieldOfView <= fild_mini)
					{
						MainCamera.fieldOfView = fild_mini;
						MainCamera2.fieldOfView = fild_mini;
						nadenade = 2;
					}
				}
			}
			else if (item6_tuizui)
			{
				item_cam_f = false;
			}
		}

		// Press frame: cancels the zoom-back and records touchStartPos, which later frames use for
		// the 20-pixel threshold.
		if (Input.GetKeyDown(KeyCode.Mouse0) && item_ui_lock == 0)
		{
			cam_modoshi = false;
			touchStartPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
			ray = MainCamera.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast(ray, out hit, 500))
			{
				// Pressing the cat stops its sleep effect and cancels a pending huki2, so AI
				// control is not restored under the finger.
				if (hit.collider.gameObject.name.IndexOf("neko_m") == 0 && sw_on == false && item_lock == 0 && item_use == 0)//ねこ
				{
					this.neko1.zzz_ef = false;
					CancelInvoke("huki2");

					if (this.neko1.ai_on)
					{
						ai_on = false;
						this.neko1.ai_cancel();
					}
				}
				else
				{
					if (item_cam_f == false)
					{
						// A press that misses the cat starts a horizontal map swipe, but only
						// while the camera is not following a target.
						MapSwipe_f = true;
					}
				}
			}
		}

		// Release frame: the raycast decides what the release means. The order of the blocks below
		// matters because each can change cam_target, item_use and isClick.
		if (Input.GetKeyUp(KeyCode.Mouse0) && item_ui_lock == 0)
		{
			MapSwipe_f = false;
			ray = MainCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 500))
			{
				if (hit.collider.gameObject.name.IndexOf("neko_m") == 0 && sw_on == false || hit.collider.gameObject.name.IndexOf("waist_n") == 0 && sw_on == false)
				{
					cam_target = hit.collider.gameObject;
					obj_neko = true;
				}
				else if (hit.collider.gameObject.name == "o_item_1(Clone)" && item_use == 0 && isClick == 1 && item_use == 0 && score.takara_item_rock == 1)
				{
					item_naiyou(hit.collider.gameObject);
					item_no = 1;
				}
				else if (hit.collider.gameObject.name == "o_item_2(Clone)" && item_use == 0 && isClick == 1 && item_use == 0 && score.takara_item_rock == 1)
				{
					item_naiyou(hit.collider.gameObject);
					item_no = 2;
				}
				else if (hit.collider.gameObject.name == "o_item_3(Clone)" && item_use == 0 && isClick == 1 && item_use == 0 && score.takara_item_rock == 1)
				{
					item_naiyou(hit.collider.gameObject);
					item_no = 3;
				}
				else if (hit.collider.gameObject.name == "o_item_4(Clone)" && item_use == 0 && isClick == 1 && item_use == 0 && score.takara_item_rock == 1)
				{
					item_naiyou(hit.collider.gameObject);
					item_no = 4;
				}
				else if (hit.collider.gameObject.name == "o_item_5(Clone)" && item_use == 0 && isClick == 1 && item_use == 0 && score.takara_item_rock == 1)
				{
					item_naiyou(hit.collider.gameObject);
					item_no = 5;
				}
				else if (hit.collider.gameObject.name == "o_item_6(Clone)" && item_use == 0 && isClick == 1 && item_use == 0 && score.takara_item_rock == 1)
				{
					item_naiyou(hit.collider.gameObject);
					item_no = 6;
				}
				else if (hit.collider.gameObject.name == "o_item_7(Clone)" && item_use == 0 && isClick == 1 && item_use == 0 && score.takara_item_rock == 1)
				{
					item_naiyou(hit.collider.gameObject);
					item_no = 7;
				}
				else if (hit.collider.gameObject.name == "o_item_8(Clone)" && item_use == 0 && isClick == 1 && item_use == 0 && score.takara_item_rock == 1)
				{
					item_naiyou(hit.collider.gameObject);
					item_no = 8;
				}



				// While item N's effect runs (item_use 10 + N), tapping that same item, or tapping
				// the cat during any effect, ends it early.
				if ((hit.collider.gameObject.name == "o_item_1(Clone)" && item_use == 11 && isClick == 0) ||
					(hit.collider.gameObject.name == "o_item_2(Clone)" && item_use == 12 && isClick == 0) ||
					(hit.collider.gameObject.name == "o_item_3(Clone)" && item_use == 13 && isClick == 0) ||
					(hit.collider.gameObject.name == "o_item_4(Clone)" && item_use == 14 && isClick == 0) ||
					(hit.collider.gameObject.name == "o_item_5(Clone)" && item_use == 15 && isClick == 0) ||
					(hit.collider.gameObject.name == "o_item_6(Clone)" && item_use == 16 && isClick == 0) ||
					(hit.collider.gameObject.name == "o_item_7(Clone)" && item_use == 17 && isClick == 0) ||
					(hit.collider.gameObject.name == "o_item_8(Clone)" && item_use == 18 && isClick == 0) ||
					(hit.collider.gameObject.name == "neko_m" && item_use >= 11 && isClick == 0) || (hit.collider.gameObject.name == "waist_n" && item_use >= 11 && isClick == 0))
				{
					tuch_se_i = Instantiate(tuch_se) as GameObject;
					item_owari();
				}
			}

			// A release with nothing targeted resets the gesture and zooms the view back out.
			if (cam_target == null)
			{
				isClick = 0;

				cam_modoshi = true;

				nadenade = 0;
			}
			else if (sw_on == false && item_lock == 0 && item_use == 0)
			{
				this.neko1.can_score();
				this.neko1.eff_on = false;

				rot_neko = false;

				// isClick is still 1 only if the release came before ClickOff's 0.2 s delay, so
				// this is a tap. The first tap ever shows tutorial t25 after 1.5 s.
				if (isClick == 1 && score.tap_rock == 1)
				{
					if (score.s_tap_rock == 0)
					{
						score.s_tap_rock = 1;
						Invoke("tuto25k",1.5f);
					}

					st_on = true;

					sliderCtrl.fillAmount = 0;
					CancelInvoke("ClickOff");

					isClick = 0;

					this.neko1.hit_eff_s();

					// A sleeping cat is woken instead. The wake-up animation for fw_s 2 to 5 sets
					// how long rot_f waits: 3, 2, 1.2 or 1 s.
					if (this.neko1.nemuru == 1)
					{
						// 各寝たら起きる状態を解除
						if (this.neko1.fw_s == 2)
						{
							this.neko1.fw2up();
							m_time = 3.0f;
						}
						else if (this.neko1.fw_s == 3)
						{
							this.neko1.fw3up();
							m_time = 2f;
						}
						else if (this.neko1.fw_s == 4)
						{
							this.neko1.fw4up();
							m_time = 1.2f;
						}
						else if (this.neko1.fw_s == 5)
						{
							this.neko1.fw5up();
							m_time = 1.0f;
						}
						this.neko1.nemuru = 0;
					}
					else
					{
						if (mot_s == 0)
						{
							
							mot_s = mot_s + 1;

							this.neko1.act1();

							m_time = 2.0f;
						}
						else if (mot_s == 1)
						{
							
							mot_s = mot_s + 1;

							item_c_cam();

							this.neko1.act2();

							m_time = 0.7f;
						}
						else if (mot_s == 2)
						{
							
							// The third tap in the cycle also makes the tapped body non-kinematic
							// before act3 plays.
							mot_s = 0;

							m_time = 0.7f;

							Rigidbody dragRigidbody = cam_target.GetComponent<Rigidbody>();
							dragRigidbody.isKinematic = false;

							item_c_cam();

							this.neko1.act3();
						}
					}
					tuch_se_i = Instantiate(tuch_se) as GameObject;

					this.neko1.nya3();

					// Schedules the return chain rot_f → rot_f2 → huki2 after the reaction's
					// length.
					Invoke("rot_f", m_time);

					nadenade = 0;
				}
				else if (isClick == 2)
				{
					this.neko1.can_score();

					sliderCtrl.fillAmount = 0;
					CancelInvoke("ClickOff2");

					isClick = 0;

					nadenade = 0;
				}
				else if (isClick == 3)
				{
					this.neko1.can_score();

					sliderCtrl.fillAmount = 0;

					isClick = 0;

					nadenade = 0;
				}
				else if (isClick == 4)
				{
					this.neko1.can_score();

					sliderCtrl.fillAmount = 0;

					isClick = 0;

					nadenade = 0;
				}
				else if (isClick == 10)
				{
					this.neko1.can_score();

					if (nadenade > 0)
					{
						nadenade = 0;

						cam_modoshi = true;

						if (this.neko1.nemuru == 1)
						{
							// 各寝たら起きる状態を解除
							if (this.neko1.fw_s == 2)
							{
								this.neko1.fw2up();
								m_time = 3.0f;
							}
							else if (this.neko1.fw_s == 3)
							{
								this.neko1.fw3up();
								m_time = 2f;
							}
							else if (this.neko1.fw_s == 4)
							{
								this.neko1.fw4up();
								m_time = 1.2f;
							}
							else if (this.neko1.fw_s == 5)
							{
								this.neko1.fw5up();
								m_time = 1.0f;
							}

							Invoke("rot_f", m_time);

							this.neko1.nemuru = 0;
						}
						else
						{
							Invoke("rot_f", m_time);

							this.neko1.nade_f();
						}
					}
					sliderCtrl.fillAmount = 0;

					isClick = 0;
				}
			}
			else if (sw_on == false && item_use == 1 && isClick == 1)
			{
				item_use = 2;
				this.neko1.zzz_ef = false;
				cancel_set();
				this.neko1.can_score();

				if (this.neko1.nemuru == 1)
				{
					// 各寝たら起きる状態を解除
					if (this.neko1.fw_s == 2)
					{
						this.neko1.fw2up();
						m_time = 3.0f;
					}
					else if (this.neko1.fw_s == 3)
					{
						this.neko1.fw3up();
						m_time = 2f;
					}
					else if (this.neko1.fw_s == 4)
					{
						this.neko1.fw4up();
						m_time = 1.2f;
					}
					else if (this.neko1.fw_s == 5)
					{
						this.neko1.fw5up();
						m_time = 1.0f;
					}
					this.neko1.nemuru = 0;

					Invoke("walk_rot_start", m_time);
				}
				else
				{
					walk_rot_start();
				}
			}
		}



		// MapSwipe builds a new observable subscription on each call, and each one lasts until the
		// button is released.
		if (MapSwipe_f)
		{
			if (!item_cam_f)
			{
				MapSwipe();
			}
		}

		// Eases the cat toward huki_pos on the ground plane (y forced to 0) at 2 × deltaTime per
		// frame.
		if (rot_neko)
		{
			if (cam_target != null)
			{
				Vector3 target = new Vector3(huki_pos.x, 0, huki_pos.z);

				neko_model.transform.position = Vector3.Lerp(neko_model.transform.position, target, Time.deltaTime * 2.0f);
			}
		}
	}
	/// <summary>
	/// Tutorial popups: each one activates a named child of tuto_m and is run through Invoke after
	/// a delay.
	/// </summary>
	void tuto25k()
	{
		tuto_m.transform.Find("t25").gameObject.SetActive(true);
	}
	void tuto27k()
	{
		tuto_m.transform.Find("t27").gameObject.SetActive(true);
	}
	void tuto3k()
	{
	}
	void tuto6k()
	{
		tuto_m.transform.Find("t6").gameObject.SetActive(true);
	}
	void tuto7k()
	{
		tuto_m.transform.Find("t7").gameObject.SetActive(true);
	}

	/// <summary>
	/// Chooses the tapped item. The item becomes kinematic and a trigger so it ignores physics, the
	/// camera follows the cat, and item_pos becomes the spot the cat walks to.
	/// </summary>
	void item_naiyou(GameObject hit_o)
	{
		item_se_i = Instantiate(item_se) as GameObject;

		this.neko1.nya3();

		this.neko1.rot_syoki = false;
		cam_target = neko_model;

		this.neko1.ai_cancel2();

		o_item = hit_o;

		Rigidbody rigidbody = o_item.GetComponent<Rigidbody>(); // アタッチされたオブジェクトのRigidbodyを取得
		rigidbody.isKinematic = true; // ドラッグ開始地点を起点に、ドロップ地点へ飛んでいくよう操作するため重力を無視
		o_item.transform.GetComponent<Collider>().isTrigger = true; // 地面と接触すると飛んでいかないのでTriggerにして地面を突き抜け

		item_o item_o = o_item.GetComponent<item_o>();
		item_pos = item_o.item_pos.transform.position;

		obj_neko = false;

		item_use = 1;

	}
	//アイテムの効果終わり
	void item_owari_timer()
	{
		isClick = 0;
		this.neko1.can_score();

		if (score.s_takara_item_rock == 1)
		{
			score.s_takara_item_rock = 2;
			Invoke("tuto7k", 1.5f);
		}

		if (item_no == 1)
		{
			this.neko1.n_item_f();
			Invoke("huki", 3f);
			CancelInvoke("item_0");
			Invoke("item_0", 0.1f);

		}
		else if (item_no == 2)
		{
			this.neko1.zzz_ef = false;
			// Range(0, 100) on ints returns 0 to 99, so act2 and act3 each play half the time.
			int act_ran = UnityEngine.Random.Range(0, 100);
			if (act_ran >= 0 && act_ran < 50)
			{
				this.neko1.act2();
			}
			else if (act_ran >= 50 && act_ran < 100)
			{
				this.neko1.act3();
			}
			Invoke("huki", 3f);
			CancelInvoke("item_0");
			Invoke("item_0", 0.1f);
		}
		else if (item_no == 3)
		{
			this.neko1.item3_df();

			int act_ran = UnityEngine.Random.Range(0, 100);
			if (act_ran >= 0 && act_ran < 50)
			{
				this.neko1.act2();
			}
			else if (act_ran >= 50 && act_ran < 100)
			{
				this.neko1.act3();
			}
			Invoke("huki", 3f);
			CancelInvoke("item_0");
			Invoke("item_0", 0.1f);
		}
		else if (item_no == 4)
		{
			this.neko1.item3_df();
			int act_ran = UnityEngine.Random.Range(0, 100);
			if (act_ran >= 0 && act_ran < 50)
			{
				this.neko1.act2();
			}
			else if (act_ran >= 50 && act_ran < 100)
			{
				this.neko1.act3();
			}
			Invoke("huki", 3f);
			CancelInvoke("item_0");
			Invoke("item_0", 0.1f);
		}
		else if (item_no == 5)
		{
			this.neko1.cancel_i5();
			int act_ran = UnityEngine.Random.Range(0, 100);

			if (act_ran >= 0 && act_ran < 50)
			{
				this.neko1.act2();
			}
			else if (act_ran >= 50 && act_ran < 100)
			{
				this.neko1.act3();
			}
			Invoke("huki", 3f);
			CancelInvoke("item_0");
			Invoke("item_0", 0.1f);
		}
		else if (item_no == 6 || item_no == 7)
		{
			this.neko1.zzz_ef = false;
			item6_tuizui = false;
			this.neko1.cancel_i6();

			// Items 6 and 7 also stop the pinning in FixedUpdate and tell the item object to
			// cancel its effect.
			item_o item_o = o_item.GetComponent<item_o>();
			item_o.cansel_item6();

			int act_ran = UnityEngine.Random.Range(0, 100);

			if (act_ran >= 0 && act_ran < 50)
			{
				this.neko1.act2();
			}
			else if (act_ran >= 50 && act_ran < 100)
			{
				this.neko1.act3();
			}
			Invoke("huki", 3f);
			CancelInvoke("item_0");
			Invoke("item_0", 0.1f);
		}
		else if (item_no == 8)
		{
			this.neko1.n_item_f();
			Invoke("huki", 3f);
			CancelInvoke("item_0");
			Invoke("item_0", 0.1f);

			this.neko1.cancel_item8();
		}
	}
	//アイテムの効果終わり
	public void item_owari()
	{
		isClick = 0;

		this.neko1.nya3();

		this.neko1.can_score();

		if (score.s_takara_item_rock == 1)
		{
			score.s_takara_item_rock = 2;
			Invoke("tuto7k", 1.5f);
		}

		if (item_no == 3)
		{
			this.neko1.item3_df();
		}
		else if (item_no == 4)
		{
			this.neko1.item3_df();
		}
		else if (item_no == 5)
		{
			this.neko1.cancel_i5();
		}
		else if (item_no == 6 || item_no == 7)
		{
			item6_tuizui = false;
			this.neko1.cancel_i6();

			item_o item_o = o_item.GetComponent<item_o>();
			item_o.cansel_item6();
		}
		else if (item_no == 8)
		{


			this.neko1.cancel_item8();
		}

		CancelInvoke("item_owari_timer");
		CancelInvoke("item_owari");
		this.neko1.zzz_ef = false;
		item_c_cam();
		// 4 marks an effect ended by a tap. huki later resets it to 0 through item_0.
		item_use = 4;

		this.neko1.mochiage_t();

		Rigidbody rb = neko_model.GetComponent<Rigidbody>();
		rb.isKinematic = false;
		rb.useGravity = true;
		neko_model.transform.GetComponent<Collider>().isTrigger = false;
		// Integer Range excludes the upper bound, so the sideways velocity is -2, -1, 0 or 1,
		// added to an upward 3 and backward 1.
		int i = UnityEngine.Random.Range(-2, 2);
		neko_model.transform.GetComponent<Rigidbody>().AddForce(i, 3, -1, ForceMode.VelocityChange);
		neko_model.transform.GetComponent<Rigidbody>().AddTorque(13, 13, 13);
		cancel_set();
		Invoke("huki", 2f);
	}

	/// <summary>
	/// Frees the current item to move without gravity; it does nothing when no item is chosen.
	/// </summary>
	void item_huki()
	{
		if (o_item == null)
		{
			return;
		}

		Rigidbody rigidbody = o_item.GetComponent<Rigidbody>(); // アタッチされたオブジェクトのRigidbodyを取得
		rigidbody.useGravity = false; // 重力を無視
		rigidbody.isKinematic = false;
	}


	void item_0()
	{
		item_mode_f = false;
		item_use = 0;
	}
	/// <summary>
	/// Starts the walk to the chosen item: FixedUpdate turns the cat toward item_pos at once, and
	/// walk_f starts the actual movement 0.5 s later.
	/// </summary>
	void walk_rot_start()
	{
		walking_rot = 1;
		item_use = 2;
		this.neko1.walk_s();
		Invoke("walk_f", 0.5f);
	}

	void walk_f()
	{
		item_walk = true;
	}
	/// <summary>
	/// Waits until the item reports landing (tyakuchi), then one more second. It then freezes the
	/// item and saves its placed state and position under keys for kind syurui, which unlocks input
	/// again through item_lock.
	/// </summary>
	IEnumerator obj_kaihou(int syurui, GameObject obj)
	{
		item_o item_o = obj.GetComponent<item_o>();

		while (item_o.tyakuchi == false)
		{
			yield return 0;
		}
		yield return new WaitForSeconds(1.0f);

		isClick = 0;
		Rigidbody gameObjectsRigidBody = obj.transform.GetComponent<Rigidbody>(); // アタッチされたオブジェクトのRigidbodyを取得
		gameObjectsRigidBody.isKinematic = true;
		gameObjectsRigidBody.useGravity = false;
		obj.transform.GetComponent<Collider>().isTrigger = true; // 地面と接触すると飛んでいかないのでTriggerにして地面を突き抜け

		if (syurui == 1)
		{
			score.pri_rk1 = 2;
			PlayerPrefs.SetInt("pri_rk1", 2);

			PlayerPrefsX.SetVector3("item_fv1", obj.transform.position);
		}
		else if (syurui == 2)
		{
			score.pri_rk2 = 2;
			PlayerPrefs.SetInt("pri_rk2", 2);
			PlayerPrefsX.SetVector3("item_fv2", obj.transform.position);
		}
		else if (syurui == 3)
		{
			score.pri_rk3 = 2;
			PlayerPrefs.SetInt("pri_rk3", 2);
			PlayerPrefsX.SetVector3("item_fv3", obj.transform.position);
		}
		else if (syurui == 4)
		{
			score.pri_rk4 = 2;
			PlayerPrefs.SetInt("pri_rk4", 2);
			PlayerPrefsX.SetVector3("item_fv4", obj.transform.position);
		}
		else if (syurui == 5)
		{
			score.pri_rk5 = 2;
			PlayerPrefs.SetInt("pri_rk5", 2);
			PlayerPrefsX.SetVector3("item_fv5", obj.transform.position);
		}
		else if (syurui == 6)
		{
			score.pri_rk6 = 2;
			PlayerPrefs.SetInt("pri_rk6", 2);
			PlayerPrefsX.SetVector3("item_fv6", obj.transform.position);
		}
		else if (syurui == 7)
		{
			score.pri_rk7 = 2;
			PlayerPrefs.SetInt("pri_rk7", 2);
			PlayerPrefsX.SetVector3("item_fv7", obj.transform.position);
		}
		else if (syurui == 8)
		{
			score.pri_rk8 = 2;
			PlayerPrefs.SetInt("pri_rk8", 2);
			PlayerPrefsX.SetVector3("item_fv8", obj.transform.position);
		}
		item_lock = 0;
		yield return 0;
	}
	/// <summary>
	/// Hold timers: each advances the gesture one step, unless the gesture has already turned into
	/// a stroke (state 10).
	/// </summary>
	void ClickOff()
	{
		if (isClick == 10)
		{

		}
		else
		{
			isClick = 2;
		}
	}
	void ClickOff2()
	{
		if (isClick == 10)
		{

		}
		else
		{
			isClick = 3;
		}
	}
	void FlickOff()
	{
		isFlick = false;
	}

	/// <summary>
	/// Places a new item of kind syurui. A null object and umidashi 0 make DragObject2 create it
	/// from the matching prefab.
	/// </summary>
	public void obj_haichi(int syurui)
	{
		GameObject obj = null;
		StartCoroutine(DragObject2(syurui, obj, 0));
	}
	/// <summary>
	/// Picks up an existing item clone again (umidashi 1) instead of creating one.
	/// </summary>
	void obj_sai_haichi(int syurui, GameObject hitobj)
	{
		item_se_i = Instantiate(item_se) as GameObject;

		StartCoroutine(DragObject2(syurui, hitobj, 1));
	}
	/// <summary>
	/// Drags an item on a spring until the button is released, then throws it and hands it to
	/// obj_kaihou. isClick 50 keeps every gesture branch in Update inactive meanwhile.
	/// </summary>
	IEnumerator DragObject2(int syurui, GameObject hit_obj, int umidashi)
	{
		isClick = 50;
		ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
		hit = new RaycastHit();

		//マウスの位置取得
		clickPosition = Input.mousePosition;

		clickPosition.z = Camera.main.transform.position.z;

		//クリックした場所のスクリーン座標をワールド座標に変換
		screenToWorldPointPosition = Camera.main.ScreenToWorldPoint(clickPosition);

		// When the pointer is over the floor (yuka or yuka_col), a new item starts at the hit
		// point with z forced to 1 instead of the screen-to-world point.
		if (Physics.Raycast(ray, out hit, 100f))
		{
			if (hit.collider.name == "yuka" || hit.collider.name == "yuka_col")
			{
				clickPosition = hit.point;
				clickPosition.z = 1;

				screenToWorldPointPosition = clickPosition;
			}
		}

		if (umidashi == 1)
		{
			o_item_i = hit_obj;

			item_o = hit_obj.GetComponent<item_o>();
		}
		else
		{
			if (syurui == 1)
			{
				o_item_i = Instantiate(o_item1) as GameObject;
			}
			else if (syurui == 2)
			{
				o_item_i = Instantiate(o_item2) as GameObject;
			}
			else if (syurui == 3)
			{
				o_item_i = Instantiate(o_item3) as GameObject;
			}
			else if (syurui == 4)
			{
				o_item_i = Instantiate(o_item4) as GameObject;
			}
			else if (syurui == 5)
			{
				o_item_i = Instantiate(o_item5) as GameObject;
			}
			else if (syurui == 6)
			{
				o_item_i = Instantiate(o_item6) as GameObject;
			}
			else if (syurui == 7)
			{
				o_item_i = Instantiate(o_item7) as GameObject;
			}
			else if (syurui == 8)
			{
				o_item_i = Instantiate(o_item8) as GameObject;
			}
			o_item_i.transform.position = screenToWorldPointPosition;
			item_o = o_item_i.GetComponent<item_o>();
		}

		Rigidbody gameObjectsRigidBody = o_item_i.transform.GetComponent<Rigidbody>();

		gameObjectsRigidBody.isKinematic = false;
		gameObjectsRigidBody.useGravity = true;

		// ドラッグしているかどうかを判定する
		//マウスを押した時、左上にドラッグ中を判定するdrag_objオブジェクトを作り、バネをつける

		GameObject drag_obj_i = GameObject.Instantiate(drag_obj) as GameObject;
		SpringJoint springJoint = drag_obj_i.GetComponent<SpringJoint>();
		springJoint.transform.position = this.transform.position;

		// 引っ張るオブジェクトとバネの先端をRigidbodyで接続する
		springJoint.connectedBody = gameObjectsRigidBody;

		// ドラッグして引っ張った時にオブジェクトの中心ではなく、掴んだ場所を中心に持ってくる
		springJoint.anchor = Vector3.zero;

		// バネ定数　スライドさせていると動かなくなるを解消
		springJoint.spring = 40f;

		cam_target = o_item_i;
		// なんかこの値を入れないとバネの位置がおかしなことになる
		float zpos = Camera.main.transform.position.z - o_item_i.transform.position.z;

		// item_lock stays 2 for every held frame, which keeps Update's held-button handling off
		// during the drag.
		while (Input.GetMouseButton(0))
		{
			item_lock = 2;
			item_o.dosun_int = true;
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			hit = new RaycastHit();

			item_c_cam();

			// 表示位置で、カメラの起点から指定の出して見た位置とバネの位置を代入して、マウスの位置に代入する
			springJoint.transform.position = ray.GetPoint(zpos);
			o_item_i.transform.GetComponent<Collider>().isTrigger = false;
			yield return 0;
		}
		item_o.dosun_int = false;

		// Z軸がマイナスの方がわかZ軸をプラス方向に持っていくために、offsetの値を与える
		if (o_item_i.transform.position.z > -1)
		{
			offset = new Vector3(0, 0, -3);
		}
		else
		{
			offset = new Vector3(0, 0, 3);
		}
		//Z軸にバネを負荷して投げる

		if (col_r.col_touch)
		{
			col_r.hihyouji();
			o_item_i.transform.GetComponent<Rigidbody>().AddForce(2f, 3, -1, ForceMode.VelocityChange);
		}
		else if (col_l.col_touch)
		{
			col_l.hihyouji();
			o_item_i.transform.GetComponent<Rigidbody>().AddForce(-2f, 3, -1, ForceMode.VelocityChange);
		}
		else
		{
			o_item_i.transform.GetComponent<Rigidbody>().AddForce(offset, ForceMode.VelocityChange);
		}

		cansel_cam();

		StartCoroutine(obj_kaihou(syurui,o_item_i));

		// ドラッグ終了後にドラッグ中を判定するdrag_objを破壊する
		GameObject.Destroy(drag_obj_i);

		// The first completed placement moves s_takara_base_rock from 1 to 2.
		if (score.s_takara_base_rock == 1)
		{
			score.s_takara_base_rock = 2;
		}
	}
	/// <summary>
	/// Drags the cat itself by a spring-joint copy of drag_obj. On release, the cat is replaced by
	/// a ragdoll built by RagdollGenerator2 and the model is destroyed.
	/// </summary>
	IEnumerator DragObject()
	{
		print("a1");

		// Colliders on all baba-tagged bones are switched off, so the drag raycasts in Update stop
		// hitting them.
		GameObject[] found = GameObject.FindGameObjectsWithTag("baba");
		boness = new GameObject[found.Length];
		aa = 0;
		foreach (GameObject obs in found)
		{
			print("obs+" + obs);
			boness[aa] = obs;
			aa = aa + 1;
		}

		foreach (GameObject bonesg in boness)
		{
			print("obs+" + bonesg);
			bonesg.GetComponent<Collider>().enabled = false;
		}

		this.neko1.score_p();

		ai_on = false;
		this.neko1.nemuru = 0;
		this.neko1.ai_cancel();

		this.neko1.mochiage_t();

		Rigidbody gameObjectsRigidBody = neko_model.GetComponent<Rigidbody>();
		gameObjectsRigidBody.isKinematic = false;
		gameObjectsRigidBody.useGravity = true;

		// ドラッグしているかどうかを判定する
		//マウスを押した時、左上にドラッグ中を判定するdrag_objオブジェクトを作り、バネをつける

		GameObject drag_obj_i = GameObject.Instantiate(drag_obj) as GameObject;
		SpringJoint springJoint = drag_obj_i.GetComponent<SpringJoint>();
		springJoint.transform.position = this.transform.position;

		// 引っ張るオブジェクトとバネの先端をRigidbodyで接続する
		springJoint.connectedBody = gameObjectsRigidBody;

		// ドラッグして引っ張った時にオブジェクトの中心ではなく、掴んだ場所を中心に持ってくる
		springJoint.anchor = Vector3.zero;

		// バネ定数　スライドさせていると動かなくなるを解消
		springJoint.spring = 20f;

		// なんかこの値を入れないとバネの位置がおかしなことになる
		float zpos;
		zpos = Camera.main.transform.position.z - neko_model.transform.position.z;

		col.enabled = true;

		// sw_on stays true for every held frame, which blocks the tap, stroke and swipe branches
		// in Update until huki2 clears it.
		while (Input.GetMouseButton(0))
		{
			this.neko1.cat1_int = true;
			this.neko1.dosun_int = true;

			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			hit = new RaycastHit();

			sw_on = true;
			this.neko1.ai_on = false;
			this.neko1.ai_rot_s = false;
			item_c_cam();

			// 表示位置で、カメラの起点から指定の出して見た位置とバネの位置を代入して、マウスの位置に代入する
			springJoint.transform.position = ray.GetPoint(zpos);

			yield return 0;
		}

		// ドラッグ終了後にドラッグ中を判定するdrag_objを破壊する
		GameObject.Destroy(drag_obj_i);

		Hips = GameObject.Find("Hips");

		Vector3 hips2 = new Vector3(Hips.transform.position.x, Hips.transform.position.y, Hips.transform.position.z);

		neko_model.GetComponent<RagdollGenerator2>().Generate(-1, 1);

		Destroy(neko_model);
	}
	/// <summary>
	/// Stops every pending step of the rot_f and huki chains. It is called before a new chain
	/// starts so a stale Invoke cannot fire in the middle of it.
	/// </summary>
	void cancel_set()
	{
		rot_neko = false;
		CancelInvoke("huki");
		CancelInvoke("huki2");
		CancelInvoke("rot_f");
		CancelInvoke("rot_f2");
	}
	/// <summary>
	/// First step after a reaction: the cat turns to its start facing from its current spot. After
	/// 1.5 s rot_f2 releases it.
	/// </summary>
	void rot_f()
	{
		huki_pos = neko_model.transform.position;
		this.neko1.rot_syoki = true;
		cancel_set();
		Invoke("rot_f2", 1.5f);
	}

	/// <summary>
	/// Re-enables holds (st_on) and drops the camera follow. When drag_rock and mochiage_rock are
	/// both 1, AI control returns 1.5 s later through huki2.
	/// </summary>
	void rot_f2()
	{
		this.neko1.rot_syoki = false;
		this.neko1.rot_syoki2();
		st_on = false;
		item_cam_f = false;
		cancel_set();
		if (score.drag_rock == 1 && score.mochiage_rock == 1)
		{
			Invoke("huki2", 1.5f);
		}
	}

	/// <summary>
	/// Settles the cat after an item effect: it is frozen in place, the item state is cleared and
	/// the camera stops following. rot_neko then eases it to ground level.
	/// </summary>
	void huki()
	{
		isClick = 0;
		Rigidbody rb = neko_model.GetComponent<Rigidbody>();
		rb.isKinematic = true;
		rb.useGravity = false;

		huki_pos = neko_model.transform.position;

		this.neko1.rot_syoki = true;
		this.neko1.huki();

		item_0();

		cansel_cam();
		cancel_set();
		rot_neko = true;
		if (score.drag_rock == 1 && score.mochiage_rock == 1)
		{
			Invoke("huki2", 1.5f);
		}
	}

	/// <summary>
	/// Gives the cat back to its AI. The collider becomes a trigger, sw_on is cleared, and the
	/// camera follows cam_target again.
	/// </summary>
	void huki2()
	{
		neko_model.transform.GetComponent<Collider>().isTrigger = true;

		neko_jyoutai = false;
		sw_on = false;
		rot_neko = false;
		this.neko1.rot_syoki = false;
		this.neko1.rot_syoki2();
		item_cam_f = true;
		ai_on = true;

		this.neko1.ai_on_g();
	}

	public void item_c_cam()
	{
		item_cam_f = true;
	}
	/// <summary>
	/// Stops the camera follow and starts the height reset to 0.7 through moto.
	/// </summary>
	public void cansel_cam()
	{
		use_baba = false;
		use_jiji = false;

		item_cam_f = false;
		moto = true;
		item_cansel = false;
		z_on = false;
	}

	/// <summary>
	/// Moves the walk goal to the item's second position and walks there for one second.
	/// </summary>
	void zeroichi()
	{
		item_o item_o = o_item.GetComponent<item_o>();
		item_pos = item_o.item_pos2.transform.position;
		item_walk2 = true;

		Invoke("zeroichi2", 1);
	}


	void zeroichi2()
	{
		item_walk2 = false;
	}
	void FixedUpdate()
	{

		// A destroyed or missing target ends the follow instead of being read.
		if (item_cam_f)
		{
			if (cam_target == null)
			{
				cansel_cam();
			}
			else
			{
				ochi_oikake(cam_target, 0.05f, false);
			}
		}

		if (item6_tuizui)
		{
			if (o_item6_pos != null)
			{
				neko_model.transform.position = o_item6_pos.transform.position;

				neko_model.transform.rotation = o_item6_pos.transform.rotation;
			}
		}

		if (item_walk)
		{
			// Frame count scales with distance: 2 units gives 80. Within 0.5 the cat eases onto
			// item_pos and walking_rot switches to 2; at exactly 0.5 neither branch moves it.
			dis_ochi = Vector3.Distance(neko_model.transform.position, item_pos);

			idou_one = true;

			_MAX_FRAME = dis_ochi * 40;

			_move = MoveAnime.GetDisplacement(new Vector3(neko_model.transform.position.x, neko_model.transform.position.y, neko_model.transform.position.z), new Vector3(item_pos.x, item_pos.y, item_pos.z), _MAX_FRAME);
			if (dis_ochi < 0.5)
			{
				neko_model.transform.position = Vector3.Lerp(neko_model.transform.position, item_pos, Time.deltaTime * 5.0f);

				walking_rot = 2;
			}
			else if (dis_ochi > 0.5)
			{
				neko_model.transform.position = (neko_model.transform.position + _move); //移動させる
			}
		}
		if (item_walk2)
		{
			dis_ochi = Vector3.Distance(neko_model.transform.position, item_pos);

			idou_one = true;

			_MAX_FRAME = dis_ochi * 40;

			_move = MoveAnime.GetDisplacement(new Vector3(neko_model.transform.position.x, neko_model.transform.position.y, neko_model.transform.position.z), new Vector3(item_pos.x, item_pos.y, item_pos.z), _MAX_FRAME);
			if (dis_ochi < 0.5)
			{
				neko_model.transform.position = Vector3.Lerp(neko_model.transform.position, item_pos, Time.deltaTime * 5.0f);
			}
			else if (dis_ochi > 0.5)
			{
				neko_model.transform.position = (neko_model.transform.position + _move); //移動させる
			}
		}

		if (walking_rot == 1)
		{
			item_c_cam();
			// Yaw-only turn: pitch and roll are zeroed, so the cat stays upright while facing
			// item_pos.
			Vector3 myAngles = Quaternion.LookRotation(item_pos - neko_model.transform.position).eulerAngles;
			myAngles.x = 0;
			myAngles.z = 0;
			neko_model.transform.rotation = Quaternion.Slerp(neko_model.transform.rotation, Quaternion.Euler(myAngles), Time.deltaTime * 3);
		}
		else if (walking_rot == 2)
		{
			// Arrived, the cat turns to the front (neko1.rot_syoki) until array_rot starts the use.
			this.neko1.rot_syoki = true;
			array_rot();
		}

		if (moto)
		{
			camera_pos3 = MainCamera.transform.position;
			camera_pos3.y = 0.7f;
			MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position, camera_pos3, Time.deltaTime);
		}

		if (zoom_out == 1)
		{
			camera_pos4 = MainCamera.transform.position;
			camera_pos4.z = 9f;
			MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position, camera_pos4, Time.deltaTime * 3.5f);
		}
		// Zooms in to z 5.5. After z drops below 5.6, zoom_out_defo resets zoom_out 1 s later, and
		// ones stops it from being scheduled more than once.
		if (zoom_out == 2)
		{
			camera_pos4 = MainCamera.transform.position;
			camera_pos4.z = 5.5f;
			MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position, camera_pos4, Time.deltaTime * 5.5f);

			if (ones == false)
			{
				if (MainCamera.transform.position.z < 5.6)
				{
					ones = true;
					Invoke("zoom_out_defo", 1.0f);
				}
			}
		}
	}

	/// <summary>
	/// Starts the chosen item's effect once the cat faces forward: yaw between 355 and 359 or
	/// between 0 and 3 degrees. item_mode_f makes it fire once until item_0 clears it. item_use
	/// becomes 10 + item_no, and item_owari_timer ends it after 40 s.
	/// </summary>
	void array_rot()
	{
		if (neko_model.transform.eulerAngles.y > 355)
		{
			if (neko_model.transform.eulerAngles.y < 359)
			{
				if (item_mode_f == false)
				{
					item_mode_f = true;

					item_walk = false;
					idou_one = false;

					walking_rot = 0;

					Invoke("click_of_obj", 1);

					cansel_cam();
					this.neko1.score_p();
					this.neko1.rot_syoki = false;

					Invoke("item_owari_timer", 40f);

					if (item_no == 1)
					{
						item_use = 11;
						this.neko1.n_item1();

						if (score.s_takara_item_rock == 0)
						{
							score.s_takara_item_rock = 1;
							Invoke("tuto6k", 1.5f);
						}
					}
					else if (item_no == 2)
					{
						item_use = 12;

						this.neko1.n_item2();

						Invoke("zeroichi", 0.3f);
					}
					else if (item_no == 3)
					{
						item_use = 13;
						item_c_cam();
						Invoke("zeroichi", 0.3f);
						this.neko1.n_item3();
					}
					else if (item_no == 4)
					{
						item_use = 14;
						this.neko1.n_item4();
					}
					else if (item_no == 5)
					{
						item_use = 15;
						this.neko1.n_item5_1();
						Invoke("zeroichi", 0.3f);
					}
					else if (item_no == 6)
					{
						item_use = 16;
						this.neko1.n_item6();

						item_o item_o = o_item.GetComponent<item_o>();
						item_o.st_item6();

						// The anchor for item 6 is looked up by name. After 1 s item6_tui turns on
						// the pinning in FixedUpdate.
						o_item6_pos = GameObject.Find("item_pos62");
						Invoke("item6_tui", 1.0f);

						item_c_cam();

						Invoke("zeroichi", 0.3f);
					}
					else if (item_no == 7)
					{
						item_use = 17;
						this.neko1.n_item7();

						item_o item_o = o_item.GetComponent<item_o>();
						item_o.st_item6();

						o_item6_pos = GameObject.Find("item_pos72");

						item_c_cam();

						Invoke("item6_tui", 1.0f);

						Invoke("zeroichi", 0.3f);
					}
					else if (item_no == 8)
					{
						item_use = 18;
						this.neko1.n_item8();
					}
				}
			}
		}
		// Same start sequence for the range just past 0 degrees.
		if (neko_model.transform.eulerAngles.y > 0)
		{
			if (neko_model.transform.eulerAngles.y < 3)
			{
				if (item_mode_f == false)
				{
					item_mode_f = true;

					item_walk = false;
					idou_one = false;

					walking_rot = 0;

					Invoke("click_of_obj", 1);

					cansel_cam();
					this.neko1.score_p();
					this.neko1.rot_syoki = false;

					Invoke("item_owari_timer", 40f);

					if (item_no == 1)
					{
						item_use = 11;
						this.neko1.n_item1();

						if (score.s_takara_item_rock == 0)
						{
							score.s_takara_item_rock = 1;
							Invoke("tuto6k", 1.5f);
						}
					}
					else if (item_no == 2)
					{
						item_use = 12;

						this.neko1.n_item2();

						Invoke("zeroichi", 0.3f);
					}
					else if (item_no == 3)
					{
						item_use = 13;
						item_c_cam();
						Invoke("zeroichi", 0.3f);
						this.neko1.n_item3();
					}
					else if (item_no == 4)
					{
						item_use = 14;
						this.neko1.n_item4();
					}
					else if (item_no == 5)
					{
						item_use = 15;
						this.neko1.n_item5_1();
						Invoke("zeroichi", 0.3f);
					}
					else if (item_no == 6)
					{
						item_use = 16;
						this.neko1.n_item6();

						item_o item_o = o_item.GetComponent<item_o>();
						item_o.st_item6();

						o_item6_pos = GameObject.Find("item_pos62");

						Invoke("item6_tui", 1.0f);

						item_c_cam();

						Invoke("zeroichi", 0.3f);
					}
					else if (item_no == 7)
					{
						item_use = 17;
						this.neko1.n_item7();

						item_o item_o = o_item.GetComponent<item_o>();
						item_o.st_item6();

						o_item6_pos = GameObject.Find("item_pos72");

						item_c_cam();

						Invoke("item6_tui", 1.0f);

						Invoke("zeroichi", 0.3f);
					}
					else if (item_no == 8)
					{
						item_use = 18;
						this.neko1.n_item8();
					}
				}
			}
		}
	}

	void click_of_obj()
	{
		isClick = 0;
	}
	void item6_tui()
	{
		item6_tuizui = true;
	}
	void zoom_out_defo()
	{
		ones = false;
		zoom_out = 0;
	}
	/// <summary>
	/// Pairs each frame's pointer position with the one 4 frames later. The x difference × 0.02
	/// becomes the camera's sideways velocity: 100 pixels over 4 frames gives 2 units per second.
	/// It stops on button release.
	/// </summary>
	public void MapSwipe()
	{
		// マウスの移動量を取得
		var mousePos = Observable
			.EveryUpdate()
			.Select(pos => Input.mousePosition);

		mousePos
			.Zip(mousePos.Skip(4), (pos1, pos2) =>
				new { x = pos2.x - pos1.x, y = pos2.y - pos1.y })
			.TakeUntil(Observable.EveryUpdate().Where(_ => Input.GetMouseButtonUp(0))) // マウスボタンを離したら終わる
			.Subscribe(deltaPosition =>
			{
				MainCamera.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(deltaPosition.x * 0.02f, 0, 0);
			});
	}


	/// <summary>
	/// Moves the camera toward a goal halfway between its x and the target's x. The goal height is
	/// the target's y plus 0.4 but at least 0.7, unless item_on keeps the current height. Example:
	/// camera x 0, target x 4 gives goal 2, and a cam_speed of 0.05 moves it 0.1 this step.
	/// </summary>
	void ochi_oikake(GameObject cam_target2, float cam_speed, bool item_on)
	{
		camera_pos_x = MainCamera.transform.position.x;

		cam_target_pos = cam_target2.transform.position;
		cam_target_x = cam_target2.transform.position.x;

		if (!item_on)
		{
			cam_target_y = cam_target2.transform.position.y;
			camera_dis_y = Mathf.Max(0.7f, cam_target_y + 0.4f);
		}
		if (item_on)
		{
			camera_dis_y = MainCamera.transform.position.y;
		}
		camera_dis_x = (camera_pos_x + cam_target_x) * 0.5f;
		camera_pos2 = MainCamera.transform.position;
		camera_pos2.x = camera_dis_x;

		camera_pos2.y = camera_dis_y;

		MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position, camera_pos2, cam_speed);
	}
}
