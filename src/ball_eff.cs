using UnityEngine;

/// <summary>
/// Holds only effect references; this class has no logic of its own.
/// </summary>
public class ball_eff : MonoBehaviour {
	public GameObject eff1;
	public GameObject eff2;
	public GameObject eff3;
	public GameObject eff4;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
