/*
 * Spawns the eff prefab at the position of each direct child in turn, 0.1 seconds apart, and does
 * this in two passes. The first pass starts at Start and the second 0.5 seconds later. With seven
 * or more children the two passes run side by side; for example, the first pass's seventh spawn at
 * 0.6 s comes after the second pass's first spawn at 0.5 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sp6 : MonoBehaviour {
	public GameObject eff;
	private GameObject eff_i;
	private List<GameObject> k_all = new List<GameObject>();
	public GameObject[] cards;
	// Use this for initialization
	void Start () {
		// Iterating the Transform yields only direct children, and the list is filled once.
		// Children added later get no effect.
		foreach(Transform child in transform){
			k_all.Add(child.gameObject);
		}
		StartCoroutine ("eff_b");
		Invoke ("eg", 0.5f);
	}
	void eg(){
		StartCoroutine ("eff_b2");
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator eff_b(){
		foreach (GameObject child in k_all) {
			GameObject sp = (GameObject)Instantiate (eff);
			sp.transform.position = child.transform.position;
			yield return new WaitForSeconds (0.1f);
			}
		// Yielding 0 just waits one frame before the coroutine ends.
		yield return 0;
	}
	
	IEnumerator eff_b2(){
		foreach (GameObject child in k_all) {
			GameObject sp = (GameObject)Instantiate (eff);
			sp.transform.position = child.transform.position;
			yield return new WaitForSeconds (0.1f);
		}
		yield return 0;
	}
}
