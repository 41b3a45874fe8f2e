/*
 * Moves the main camera from a set of flags that its own click handling and other scripts set. On
 * a mouse press, Update raycasts from the pointer. A hit on a character bone follows that
 * character while the button is held. A hit on an item can follow the item. Any other hit starts a
 * horizontal map swipe. FixedUpdate then applies the active modes in order: item follow, kinoko
 * follow, character follow, the vertical return ease (moto), and the z zoom levels. cam_target,
 * chara_cam_f, used_camera and zoom_out are the state shared between these paths and the public
 * entry points such as item_c_cam, item_kinoko and cansel_cam.
 */
using UnityEngine;
using System.Collections;
using UniRx;


public class CameraMove : MonoBehaviour {
	
	/// <summary>
	/// ray and hit are reused for each click and are overwritten by every raycast.
	/// </summary>
	Ray ray;
	RaycastHit hit;
	
	
	/// <summary>
	/// Scratch vectors: each is copied from the camera position, one axis is changed, and the
	/// result is used as a Lerp target.
	/// </summary>
	Vector3 camera_pos2 = new Vector3 (0, 0, 0);
	Vector3 camera_pos3 = new Vector3 (0, 0, 0);
	Vector3 camera_pos4 = new Vector3 (0, 0, 0);
	
	public Camera MainCamera;

	
	/// <summary>
	/// Looked up in Start. Update reads main_tuto_rock, takara_open and obj_mot_end from it.
	/// </summary>
	score_t  score_t;

	public double power = 2.0;

	public Vector3 cam_target_pos;


	float camera_pos_x;
	float camera_dis_x;
	float camera_dis_y;
	float camera_dis_z;

	float cam_target_x;
	float cam_target_y;
	GameObject camera_obj;

	public GameObject cam_target;


	public bool moto;
	/// <summary>
	/// 0 is idle, 1 eases z toward 9, and 2 eases z toward 5.5. While it is 2 and the camera passes
	/// z 5.6, it goes back to 0 one second later.
	/// </summary>
	public int zoom_out;
	//ズームアウト
	public bool item_cam_f;
	bool item_kinoko_f;

	public bool chara_cam_f;

	public bool MapSwipe_f;

	public bool used_camera;

	public bool item_cansel;

	string tag_name_p;

	/// <summary>
	/// Keeps zoom_out_defo from being invoked again while its one-second delay is pending.
	/// </summary>
	bool ones;

	public bool use_baba;
	public bool use_jiji;

	/// <summary>
	/// Set by ochi_s to the component on the last object found with tag_name_p. The item branch in
	/// Update reads its foot_walk_f and item_mot.
	/// </summary>
	DragRigidbody DragRigidbody;

	public takara_master takara_master;

	public bool z_on;



	
	// Use this for initialization
	void Start () {

		score_t = GameObject.Find ("score").GetComponent<score_t>();
		
		
	}
	
	// Update is called once per frame
	void Update () {

		if (moto) {

			// While returning, a camera inside the 1.2 to 1.458 band snaps to 1.45 and the return
			// ease stops; the band holds the ease's 1.25, so one that ends low snaps too.
			if(MainCamera.transform.position.y<1.458f){

				if(MainCamera.transform.position.y>1.2f){

					camera_pos3 = MainCamera.transform.position;

					camera_pos3.y = 1.45f;
					MainCamera.transform.position = camera_pos3;

					moto = false;

				}

			}

			
			

			
		}



		// Only the flag is cleared here. A running MapSwipe subscription ends on its own through
		// TakeUntil on mouse-up.
		if (Input.GetKeyUp (KeyCode.Mouse0)) {

			MapSwipe_f = false;

		}


		if (Input.GetKey (KeyCode.Mouse0)) {




		}



		// Clicks are handled only while main_tuto_rock equals 1.
		if (Input.GetKeyDown (KeyCode.Mouse0) && score_t.main_tuto_rock==1 ) {
			
			ray = MainCamera.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit, 500)) {
				
				
				
				

				
				if(!score_t.takara_open){


					// The root object's name picks the character tag. Only names that start with
					// "jiji" give "jiji_main"; every other root, including non-characters, gives
					// "ochi_main".
					GameObject click_obj = hit.collider.gameObject.transform.root.gameObject;




					if (click_obj.transform.name.IndexOf ("jiji") == 0) {

						//　先頭の場合
						tag_name_p = "jiji_main";

					} else {

						tag_name_p = "ochi_main";
					}

					// Must run before the item branch below, which reads DragRigidbody.
					ochi_s ();

					// A hit on any of these seven bone colliders follows the character only while
					// the mouse stays down (see DragObject).
					if (hit.collider.gameObject.name == "Hips" || hit.collider.gameObject.name == "Spine1" || hit.collider.gameObject.name == "LeftLeg" || hit.collider.gameObject.name == "RightLeg" || hit.collider.name == "LeftUpLeg" || hit.collider.name == "RightUpLeg" || hit.collider.gameObject.name == "Head") {
						
						
						
							moto = false;
							print ("koko?");
						
						
						item_cansel = true;
							// A follow that is already running is not started a second time.
							if(!chara_cam_f){
							chara_cam2 (tag_name_p);
							}
						
						
						
						
						
					}
					else if (hit.collider.gameObject.name.IndexOf ("o_item") == 0 && !DragRigidbody.foot_walk_f && !score_t.obj_mot_end) {
						moto = false;
						if(DragRigidbody.item_mot==1 || DragRigidbody.item_mot==2 || DragRigidbody.item_mot==4 || DragRigidbody.item_mot==7 || DragRigidbody.item_mot==8){
							cam_target = hit.collider.gameObject;
							chara_cam_f = true;
						}

					}else{

						// Any other hit starts a swipe, unless a camera mode already holds the
						// camera.
						if (!used_camera) {
							MapSwipe_f = true;
						}


					}
				}
					
				
				
			}
			
			
			
		}
		
		
		if (MapSwipe_f && !used_camera) {

			MapSwipe();

		}

		
	}
	/// <summary>
	/// If several objects carry the tag, the last one found wins. If none is found, cam_target
	/// keeps its old value.
	/// </summary>
	public void chara_cam_kaisou(string jiba){
		
		foreach (GameObject ochis in GameObject.FindGameObjectsWithTag(jiba)) {
			
			cam_target = ochis.transform.Find("Hips").gameObject;
			
		}
		
	}

	/// <summary>
	/// Like chara_cam_kaisou, the last tagged object found decides which DragRigidbody is used.
	/// </summary>
	void ochi_s(){
		
		
		foreach (GameObject ochis in GameObject.FindGameObjectsWithTag(tag_name_p)) {
			
			
			DragRigidbody = ochis.GetComponent<DragRigidbody>();
		}
		
	}
	
	
	
	/// <summary>
	/// FixedUpdate then follows cam_target at a 0.05 blend and keeps the camera's current height.
	/// </summary>
	public void item_c_cam(){
		
		
		
		item_cam_f = true;
		used_camera = true;
		
		
		
	}

	/// <summary>
	/// Clears chara_cam_f so that the character follow and the kinoko follow don't both move the
	/// camera in one step.
	/// </summary>
	public void item_kinoko(GameObject cam_t){

		chara_cam_f = false;
      	cam_target = cam_t;
		item_kinoko_f = true;
		used_camera = true;

	}
	/// <summary>
	/// Unlike cansel_cam, this leaves moto and zoom_out unchanged, so the camera stays where it
	/// stopped.
	/// </summary>
	public void cansel_kinoko(){
		cam_target = null;
		item_kinoko_f = false;
		used_camera = false;
		
	}
	
	/// <summary>
	/// use_baba and use_jiji stop FixedUpdate from restarting zoom_out 2. A tag other than these
	/// two leaves both unchanged.
	/// </summary>
	public void chara_cam(string jiba){
		
		
		print ("a0");
		chara_cam_kaisou (jiba);
		
		
		

		if(jiba == "ochi_main"){

			use_baba = true;
			use_jiji = false;
		}else if(jiba == "jiji_main"){

			use_baba = false;
			use_jiji = true;

		}
		chara_cam_f = true;
		used_camera = true;
		
		
		
		
		
	}
	
	
	public void chara_cam2(string jiba){
		
		chara_cam_kaisou (jiba);

		print ("jjj");
		StartCoroutine("DragObject",1.0f);
		
		
	}

	
	/// <summary>
	/// Holds both flags true on every frame while the left button is down. After release they stay
	/// true for a further time seconds, then both are cleared.
	/// </summary>
	IEnumerator DragObject(float time) {
	while (Input.GetMouseButton(0))
	{

			chara_cam_f = true;
			used_camera = true;
			yield return null;

		}
	yield return new WaitForSeconds(time);
	chara_cam_f = false;
	used_camera = false;
		
}

	
	/// <summary>
	/// Resets every follow mode and starts the return ease. FixedUpdate also calls it when a
	/// followed target has been destroyed. zoom_out becomes 2 only while no treasure is in use.
	/// </summary>
	public void cansel_cam(){
		
		
		if (!takara_master.takara_used) {
			
			zoom_out = 2;
		}
		
		use_baba = false;
		use_jiji = false;
		item_cam_f = false;
		chara_cam_f = false;
		
		used_camera = false;
		
		moto = true;
		
		item_cansel = false;
		z_on = false;

		
		
	}
	/// <summary>
	/// Same reset as cansel_cam, but without touching zoom_out.
	/// </summary>
	public void cansel_cam2(){
		use_baba = false;
		use_jiji = false;
		item_cam_f = false;
		chara_cam_f = false;


		used_camera = false;
		
		moto = true;
		
		item_cansel = false;
		z_on = false;
		
		
		
	}
	
	/// <summary>
	/// Several modes can apply in one step. The later Lerp starts from the position the earlier one
	/// left.
	/// </summary>
	void FixedUpdate () {
		
		
		if (item_cam_f) {
			
			if (cam_target == null) {
				cansel_cam();
				
				
				
				
			} else {
				
				
				
				ochi_oikake(cam_target, 0.05f, true);
				
				
				
				

				
			}
			
			
		}

		if (item_kinoko_f) {
			
			if (cam_target == null) {
				item_kinoko_f = false;
				cansel_cam();
				
				
				
				
			} else {
				
				
				
				ochi_oikake(cam_target, 0.05f, false);
				
				
				
				

				
			}
			
			
		}


		
		if (chara_cam_f) {
			
			
			if (cam_target == null) {
				cansel_cam();
				
			} else {
				
				ochi_oikake(cam_target, 0.5f, false);
				
			}
			
		}
		
		// Inside FixedUpdate, Time.deltaTime is the fixed step. At 0.02 s the camera closes 2% of
		// its gap to y 1.25 each step; from y 2.0 that is 0.015 in the first step.
		if (moto) {

			camera_pos3 = MainCamera.transform.position;
			
			camera_pos3.y = 1.25f;

			MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position,camera_pos3, Time.deltaTime);

			
		}
		if (zoom_out == 1) {
			
			camera_pos4 = MainCamera.transform.position;
			
			camera_pos4.z = 9;

			// At 0.02 s per step this closes 7% of the gap to z 9 each step.
			MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position,camera_pos4, Time.deltaTime*3.5f);
			
			
		}
		
		if (zoom_out == 2) {
			
			camera_pos4 = MainCamera.transform.position;
			
			camera_pos4.z = 5.5f;
			
			MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position,camera_pos4, Time.deltaTime*5.5f);
			
		}
		
		
		
		//ズームアウト解除
		if (zoom_out == 0) {
			
			
			
			// When idle and pushed past z 5.6 with no treasure or character mode, the zoom is sent
			// back toward 5.5.
			if (MainCamera.transform.position.z > 5.6f && (!takara_master.takara_used && !use_baba && !use_jiji)) {
				
				zoom_out = 2;
				
				
				
				
				
			}
			
			
		}
		
		//以下がズームアウト処理
		
		
		
		if (zoom_out == 2) {
			
			
			// At 0.02 s per step the blend is 0.11. From z 9 the gap of 3.5 drops below 0.1 after
			// about 31 steps, and the reset is then invoked once.
			if(!ones){
				if(MainCamera.transform.position.z<5.6f){
					ones = true;
					Invoke("zoom_out_defo",1.0f);
				}
			}

			
		}
		
		

		
		
		
		
	}



	void zoom_out_defo(){
		ones = false;
		zoom_out = 0;
	}
	/// <summary>
	/// Each call makes a new subscription. Zip pairs the mouse position of each frame with the one
	/// four frames later. Only the x difference is used, times 0.02, as the camera Rigidbody's x
	/// velocity; a 100-pixel move gives 2. The subscription ends on the first mouse-up.
	/// </summary>
	public void MapSwipe(){
		UniRx.IObservable<Vector3> start = UniRx.Observable
			.EveryUpdate()
				.Select(pos=> Input.mousePosition);
		
		
		
		var EndPosition = UniRx.Observable
			.EveryUpdate()
				.Where( _ => Input.GetMouseButtonUp(0));
		
		
		start.Zip(start.Skip(4),(pos1,pos2) => new { x = pos2.x-pos1.x, y = pos2.y-pos1.y })
			.TakeUntil(EndPosition)
				.Subscribe(deltaPosition =>{
			
			
			
			MainCamera.gameObject.GetComponent<Rigidbody>().velocity = new Vector3 (deltaPosition.x * 0.02f, 0, 0);
			
		});

		
		
		
		
	}

	



	/// <summary>
	/// The goal x is the midpoint between the camera and the target, then Lerp moves a cam_speed
	/// share toward it. Example: camera x 0, target x 4 and speed 0.5 give goal 2 and a new x of 1.
	/// With item_on the height is kept; otherwise it is the target's y plus 0.4, but never below
	/// 1.2. z is never changed here.
	/// </summary>
	void ochi_oikake(GameObject cam_target2, float cam_speed,bool item_on){
		
		
		
		
		camera_pos_x = MainCamera.transform.position.x;
		
		cam_target_pos = cam_target2.transform.position;
		
		
		cam_target_x = cam_target2.transform.position.x;
		
		if (!item_on) {
			
			cam_target_y = cam_target2.transform.position.y;
			
			camera_dis_y = Mathf. Max (1.2f, cam_target_y + 0.4f);


			
			
		}
		
		if (item_on) {
			
			camera_dis_y = MainCamera.transform.position.y;

		}

		
		
		camera_dis_x = (camera_pos_x + cam_target_x) * 0.5f;

		
		
		camera_pos2 = MainCamera.transform.position;
		
		camera_pos2.x = camera_dis_x;
		
		camera_pos2.y = camera_dis_y;
		
		
		MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position,camera_pos2, cam_speed);
		
		
	}





}
