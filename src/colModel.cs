/*
 * Finds the component on the object named score at start and keeps it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class colModel : MonoBehaviour {

	private score_t score_t;
	private bool hit_s;
	// Use this for initialization
	void Start () { 
		this.score_t = GameObject.Find ("score").GetComponent<score_t> ();
	}
}
