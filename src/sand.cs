using UnityEngine;

public class sand : MonoBehaviour {

	private Animator anim;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Never called from this class; it looks up the Animator each time it runs.
	/// </summary>
	void def_(){
		anim = GetComponent<Animator>();
		anim.SetBool("def",false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
