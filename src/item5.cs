using UnityEngine;

/// <summary>
/// Follows oya's position each frame after being detached; unlike item1 it does not check oya for
/// null.
/// </summary>
public class item5 : MonoBehaviour {

	public GameObject oya;

	Vector3 n_pos;

	// Use this for initialization
	void Start () {
	
		transform.parent = null;

	}

	// Update is called once per frame
	void Update () {
	
		n_pos = oya.transform.position;

		transform.position = n_pos;
	}
}
