/*
 * Holds charas, the shared state of the eight items, and opens the treasure box on click. Start
 * loads each state from the saved keys pri_rk1 to pri_rk8 into score_t and charas and respawns
 * every item in state 2 at its saved position. takara_item and takara_item_obj then read and write
 * charas.
 */
using UnityEngine;
using LitJson;

public class takara_master : MonoBehaviour {

	private score_t score_t;
	public GameObject takara_base;
	public CameraMove CameraMove;
	public takara_base takara_base_sc;
	private GameObject takara_base_i;
	public GameObject o_item1;
	public GameObject o_item2;
	public GameObject o_item3;
	public GameObject o_item4;
	public GameObject o_item5;
	public GameObject o_item6;
	public GameObject o_item7;
	public GameObject o_item8;


	//チャラ一覧
	public int[] charas = {0,1,2,3,4,5,6,7};

	GameObject[] items = new GameObject[8];
	int[] namber = {0,1,2,3,4,5,6,7};
	public GameObject item_i;
	private string item_n;
	private Vector3 item_pos;
	private Vector3 zero;
	private int kazu;
	private int i_number;
	public GameObject op_sound;
	private GameObject op_sound_i;
	private DragRigidbody DragRigidbody;
	public int rock_ui_item;
	public bool takara_used;
	void Start () {
		//重力設定------------------
		Physics.gravity = new Vector3(0, -9.81f, 0);
		score_t = GameObject.Find ("score").GetComponent<score_t> ();
		takara_base_sc=this.takara_base.GetComponent<takara_base> ();
		//get--------

		score_t.pri_rk1 = PlayerPrefs.GetInt("pri_rk1");
		score_t.pri_rk2 = PlayerPrefs.GetInt("pri_rk2");
		score_t.pri_rk3 = PlayerPrefs.GetInt("pri_rk3");
		score_t.pri_rk4 = PlayerPrefs.GetInt("pri_rk4");
		score_t.pri_rk5 = PlayerPrefs.GetInt("pri_rk5");
		score_t.pri_rk6 = PlayerPrefs.GetInt("pri_rk6");
		score_t.pri_rk7 = PlayerPrefs.GetInt("pri_rk7");
		score_t.pri_rk8 = PlayerPrefs.GetInt("pri_rk8");//---------
		items[0] =  o_item1;
		items[1] =  o_item2;
		items[2] =  o_item3;
		items[3] =  o_item4;
		items[4] =  o_item5;
		items[5] =  o_item6;
		items[6] =  o_item7;
		items[7] =  o_item8;

		load_t_master ();
    }

	void load_t_master () {
		charas [0]=score_t.pri_rk1;
		charas [1]=score_t.pri_rk2;
		charas [2]=score_t.pri_rk3;
		charas [3]=score_t.pri_rk4;
		charas [4]=score_t.pri_rk5;
		charas [5]=score_t.pri_rk6;
		charas [6]=score_t.pri_rk7;
		charas [7]=score_t.pri_rk8;


		// e.g. a pri_rk3 of 2 spawns items[2] at item_fv3, and takara_item_obj then sees the
		// clone's state 2 and keeps it kinematic.
		foreach( int a in namber ) {
			//持ってきたチャラの確認
			if (charas [a] == 2) {
				i_number=a+1;
				string j = (i_number).ToString ();
				item_pos = PlayerPrefsX.GetVector3("item_fv"+j);
				item_i= Instantiate (items[a]) as GameObject;
				item_i.transform.position = item_pos;
			}
		}
	}


	void ochi_kensaku () {
		GameObject[] obj = GameObject.FindGameObjectsWithTag("ochi_main");
		foreach(GameObject gObj in obj){
			DragRigidbody = gObj.transform.GetComponent<DragRigidbody>();
		}
	}

	void Update () {
		// Once rock_ui_item becomes 1, it is held at 2 for one second and then cleared by kaihou.
		if (rock_ui_item == 1) {
			rock_ui_item = 2;
			Invoke ("kaihou", 1);
		}

	}

	void kaihou () {
		rock_ui_item = 0;
	}

	void OnClick () {
		

		// Tutorial step 3 advances to 4 and unlocks main_tuto_rock; the box base is spawned only
		// if no box is open and mochiage is false.
		if (score_t.main_tuto == 3 || score_t.main_takara_rock == 1) {
			
			if (score_t.main_tuto == 3) {
				score_t.main_tuto = 4;
				score_t.main_tuto_rock = 1;
			}

			takara_used = true;
			ochi_kensaku ();
			if (score_t.takara_open == false && DragRigidbody.mochiage == false) {
				op_sound_i=Instantiate(op_sound) as GameObject;
				takara_base_i=Instantiate(this.takara_base) as GameObject;
			}
		}
	}
}
