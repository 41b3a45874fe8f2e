/*
 * Moves this object and its body child to the origin with zero rotation whenever retarn_state is
 * set. script_state starts true and is cleared only by that reset, so the next frame with hit_yuka
 * spawns vkou1 once, turns ragdolling on and sets rot_f_f. After 1.5 seconds up turns ragdolling
 * off and sets basestate_flag.
 */
using UnityEngine;
using System.Collections;

public class return_model : MonoBehaviour {

	//当たり判定用
	private colModel targetScript;

	//操作できるかのフラグ(どっかしらでfalseにしてボタン押下後trueにする)
	public bool retarn_state;
	
	
	private GameObject go;
	private FixedJoint fixedJoint;
	GameObject child;
	GameObject child2;
	//レイキャストの代わりのやつ
	private DragRigidbody base_flag;
	//ゲット用防止変数
	bool script_state =true;


	private GameObject vkou1_i;
	public GameObject vkou1;
	public bool hit_yuka;
	void Start () { 
		base_flag  = GetComponent<DragRigidbody> ();
		child = gameObject.transform.Find ("Hips").gameObject;

	}
	void Update () {


		if(!script_state && hit_yuka){
			vkou1_i = Instantiate (vkou1);
			script_state =true;
			RagdollHelper helper_r = GetComponent<RagdollHelper>();
			helper_r.ragdolled = true;
			base_flag.rot_f_f = true;
			StartCoroutine (up(1.5f));
		}

		if (retarn_state) {
			child = gameObject.transform.Find ("Hips").gameObject;
			child2 = gameObject.transform.Find ("body").gameObject;
			//親を消滅させて移動させる処理
			child.transform.parent = null;
			child2.transform.parent = null;
			gameObject.transform.position = new Vector3 (0, 0, 0);
			child2.transform.position = new Vector3 (0, 0, 0);
			
			
			gameObject.transform.rotation = Quaternion.Euler (0, 0, 0);
			child2.transform.rotation = Quaternion.Euler (0, 0, 0);
			
			
			child2.transform.parent = this.gameObject.transform;
			child.transform.parent = this.gameObject.transform;

				// Arms the hit_yuka branch for exactly one spawn.
				script_state = false;
				retarn_state = false;

			
		

	}
	}


	IEnumerator up(float time)
	{
		yield return new WaitForSeconds(time);	
		RagdollHelper helper = GetComponent<RagdollHelper>();
		helper.ragdolled = false;
		base_flag.basestate_flag = true;
	}


	void LateUpdate ()
	{

	}
}
