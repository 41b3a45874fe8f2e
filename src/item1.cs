using UnityEngine;

/// <summary>
/// Detaches from its parent and then follows oya's position each frame, so oya's rotation and scale
/// are not inherited.
/// </summary>
public class item1 : MonoBehaviour {

	public GameObject oya;

	Vector3 n_pos;

	// Use this for initialization
	void Start () {
	
		transform.parent = null;

		transform.rotation = Quaternion.Euler(0, 0, 0);

	}
	
	// Update is called once per frame
	void Update () {


		// With no oya it stays where it was.
		if(oya!=null){

			n_pos = oya.transform.position;


			transform.position = n_pos;

		}

	}
}
