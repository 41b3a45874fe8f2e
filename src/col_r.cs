using UnityEngine;

public class col_r : MonoBehaviour {

	public bool col_touch;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
		void OnCollisionExit(Collision collision)
	{
		col_touch = false;
	}
	
	void OnCollisionStay(Collision collision)
	{

		col_touch = true;
	}
	
	public void hihyouji() {
		// Same one-second collider blink as col_l.
		GetComponent<BoxCollider>().enabled = false;
		Invoke("hyouji",1.0f);
	}
	
	void hyouji() {
	GetComponent<BoxCollider>().enabled = true;
	}
}
