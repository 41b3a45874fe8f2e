using UnityEngine;

public class koukoku_m : MonoBehaviour {


	public bool ones;
	public ene_matome ene_matome;
	public ene_all ene_all;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Clears ones and resumes ene_matome at once; ene_all.shingun follows 0.5 s later.
	/// </summary>
	public void con_m(){
		ones = false;
		ene_matome.con ();
		Invoke ("con", 0.5f);
	}


	void con(){
		ene_all.shingun ();

	}

}
