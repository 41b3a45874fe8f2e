using UnityEngine;

/// <summary>
/// Closes the help window: it brings back the five buttons that help hid and then hides the window
/// through oya.
/// </summary>
public class help2 : MonoBehaviour {


	public GameObject b1;
	public GameObject b2;
	public GameObject b3;
	public GameObject b4;
	public GameObject b5;

	public GameObject oya;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		print ("koko");

		b1.SetActive (true);
		b2.SetActive (true);
		b3.SetActive (true);
		b4.SetActive (true);
		b5.SetActive (true);
		
		oya.SetActive (false);

	}
}
