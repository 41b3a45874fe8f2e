/*
 * m1 and m2 wait a random 0.5–1.7 s or 0–0.7 s, then start_r shows the effect, plays "rds" and
 * destroys the object one second later.
 */
using UnityEngine;

public class roket : MonoBehaviour {

	public GameObject roket_eff;
	private GameObject roket_eff_i;

	// Use this for initialization
	void Start () {
	}
	
	public void m1(){
		float time = Random.Range(0.5f,1.7f);
		Invoke("start_r",time);
	}
	
	public void m2(){
		float time = Random.Range(0,0.7f);
		Invoke("start_r",time);
	}
	
	private void start_r(){
		roket_eff.SetActive(true);
		Animator anim = GetComponent<Animator>();
		anim.Play("rds");
		Invoke("dest",1f);
	}
	
	private void dest(){
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
