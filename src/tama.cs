using UnityEngine;
using Xft;

public class tama : MonoBehaviour {

	public XWeaponTrail SimpleTrail;
	public XWeaponTrail SimpleTrai2;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Both trails must be assigned, or the second dest call is never reached.
	/// </summary>
	public void kesu(){
		SimpleTrail.dest ();
		SimpleTrai2.dest ();
	}
}
