/*
 * Watches the ending animation. The first frame that layer 0 is in end_mot2 sets mot_f, requests
 * and shows a banner through the ad script on score, and fades to shop1 over 0.3 seconds.
 */
using UnityEngine;

public class ending : MonoBehaviour {

	protected Animator animator;
	public GameObject next;
	public bool mot_f;
		score_t score;
	GoogleMobileAdsDemoScript GoogleMobileAdsDemoScript;
	bool syurui;
	// Use this for initialization
	void Start () {
	score = GameObject.Find("score").GetComponent<score_t>();
	animator = GetComponent<Animator>();
	}
	// Update is called once per frame
	void Update () {
		AnimatorStateInfo st = animator.GetCurrentAnimatorStateInfo(0);

		if ( !mot_f && st.nameHash == Animator.StringToHash("Base Layer.end_mot2")) {
			mot_f = true;
			this.GoogleMobileAdsDemoScript = GameObject.Find("score").GetComponent<GoogleMobileAdsDemoScript>();
		   this.GoogleMobileAdsDemoScript.RequestBanner();
			this.GoogleMobileAdsDemoScript.bannerView.Show();
			FadeManager.Instance.LoadLevel("shop1", 0.3f);
		}
		// Holding the mouse button plays the animation at 5x speed, and releasing it returns to
		// 1x.
		if (Input.GetMouseButtonDown(0)){
            animator.speed=5.0f;
        }else if(Input.GetMouseButtonUp(0)){
             animator.speed=1.0f;
        }		
	}
}
