using UnityEngine;

/// <summary>
/// Turns on a preset effect object when eff_on is called.
/// </summary>
public class item3 : MonoBehaviour {

	public GameObject eff;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void eff_on(){

		eff.SetActive (true);

	}

}
