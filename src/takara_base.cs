/*
 * Drives an opened treasure box. Start sets score_t.takara_open, fills the itemb and itemr arrays
 * from the sixteen inspector fields, and shows one object of each pair according to
 * takara_master.charas. It also sets CameraMove.zoom_out to 1. A click, unless score_t.rock_b is
 * set, plays the sound, clears takara_open, sets hako_close and advances zoom_out. hihyouji, once
 * CameraMove.z_on is off, resets zoom_out, clears takara_used and destroys the box's grandparent.
 */
using UnityEngine;

public class takara_base : MonoBehaviour {

	private AnimatorStateInfo currentBaseState;

	public Animator anim;

	score_t score_t;

	CameraMove CameraMove;

	takara_master takara_master;

	public GameObject itemb1;
	public GameObject itemb2;
	public GameObject itemb3;
	public GameObject itemb4;
	public GameObject itemb5;
	public GameObject itemb6;
	public GameObject itemb7;
	public GameObject itemb8;

	public GameObject itemr1;
	public GameObject itemr2;
	public GameObject itemr3;
	public GameObject itemr4;
	public GameObject itemr5;
	public GameObject itemr6;
	public GameObject itemr7;
	public GameObject itemr8;

	public GameObject op_sound;

	GameObject op_sound_i;

	GameObject[] itemb=new GameObject[8];
	GameObject[] itemr=new GameObject[8];

	/// <summary>
	/// Slot indexes 0 to 7, matching both arrays and the first eight entries of charas.
	/// </summary>
	int[] namber=new int[]{ 0, 1, 2, 3, 4, 5, 6, 7 };

	// Use this for initialization
	void Start () {
	
		anim = GetComponent<Animator> ();

		score_t = GameObject.Find ("score").GetComponent<score_t> ();

		score_t.takara_open = true;

		CameraMove = GameObject.Find ("camera_maneger").GetComponent<CameraMove> ();

		itemb [0] = itemb1;
		itemb [1] = itemb2;
		itemb [2] = itemb3;
		itemb [3] = itemb4;
		itemb [4] = itemb5;
		itemb [5] = itemb6;
		itemb [6] = itemb7;
		itemb [7] = itemb8;

		itemr [0] = itemr1;
		itemr [1] = itemr2;
		itemr [2] = itemr3;
		itemr [3] = itemr4;
		itemr [4] = itemr5;
		itemr [5] = itemr6;
		itemr [6] = itemr7;
		itemr [7] = itemr8;

		takara_master = GameObject.Find ("takara").GetComponent<takara_master> ();

		b_hyouji ();

		zoom_out_start ();

	}


	public void b_hyouji(){

		foreach (int num in namber) {
			
			// Value 0 shows itemr, and values 1 to 4 show itemb. Any other value leaves both
			// objects as they were.
			if (takara_master.charas [num] == 0) {
				itemb [num].SetActive (false);
				itemr [num].SetActive (true);
			} else if (takara_master.charas [num] == 1||takara_master.charas [num] == 2 || takara_master.charas [num] == 3 || takara_master.charas [num] == 4) {
				itemb [num].SetActive (true);
				itemr [num].SetActive (false);
			}




		}




	}






	// Update is called once per frame
	void Update () {
	


	}

	void OnClick(){
		
		if (!score_t.rock_b) {
			shimeru ();
			zoom_out_end ();
		}


	}


	void hihyouji(){

		if (!CameraMove.z_on) {

			CameraMove.zoom_out = 0;
			// Destroys the grandparent of this object, so the box must sit two levels below the
			// object to remove.
			GameObject takk = this.gameObject.transform.parent.gameObject.transform.parent.gameObject;

			takara_master.takara_used = false;

			Destroy (takk);
		}
	}

	void LateUpdate () {
	


		// Clearing hako_close every frame means a set from shimeru lasts only until this frame's
		// LateUpdate.
		anim.SetBool ("hako_close", false);
	}

	public void shimeru(){

		op_sound_i = (GameObject)Instantiate (op_sound) as GameObject;

		score_t.takara_open = false;

		anim.SetBool ("hako_close", true);

	}

	public void zoom_out_start(){

		CameraMove.zoom_out = 1;

	}

	public void zoom_out_end(){

		// zoom_out 0 becomes 2, and 1 becomes 2 only while z_on is off. Any other value stays.
		if (CameraMove.zoom_out == 0) {
			CameraMove.zoom_out = 2;

		} else if (CameraMove.zoom_out==1) {

			if(!CameraMove.z_on){
				CameraMove.zoom_out = 2;
			}
		}
	}







}
