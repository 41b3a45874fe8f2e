using UnityEngine;

public class col_l : MonoBehaviour {

	public bool col_touch;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
		void OnCollisionExit(Collision collision)
	{
		// Any contact leaving clears the flag, even while other contacts remain.
		col_touch = false;
	}
	
	void OnCollisionStay(Collision collision)
	{

		col_touch = true;
	}
	
	public void hihyouji() {
		// Turns the collider off for one second, then hyouji turns it on again.
		GetComponent<BoxCollider>().enabled = false;
		Invoke("hyouji",1.0f);
	}
	
	void hyouji() {
	GetComponent<BoxCollider>().enabled = true;
	}
	
}
