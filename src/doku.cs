/*
 * On del, spawns doku_bakuha near pos and then destroys this object.
 */
using UnityEngine;

public class doku : MonoBehaviour {

	public GameObject doku_bakuha;
	GameObject doku_bakuha_i;
	public GameObject pos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void del () {
	doku_bakuha_i = (GameObject)Instantiate(doku_bakuha);
		// Both ranges take integer arguments, so the x and z offsets are whole numbers added to
		// pos; y comes from pos unchanged.
		float x1 = Random.Range(5,-5);
		float z1 = Random.Range(1,-1);
		float x = pos.transform.position.x;
		float z = pos.transform.position.z;
		x = pos.transform.position.x + x1;
		z = pos.transform.position.z + z1;
	doku_bakuha_i.transform.position = new Vector3(x,pos.transform.position.y,z);
	Destroy (this.gameObject);

}
}
