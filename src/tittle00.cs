using UnityEngine;

public class tittle00 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// Switches straight to the start scene as soon as this scene begins.
		Application.LoadLevel("start");
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
