/*
 * Sets hit_yuka on the root's return_model the first time this body enters a trigger named
 * yuka_col, and at that moment clears both item5use flags on the score object's score_t.
 */
using UnityEngine;

public class hip_yuka_col : MonoBehaviour {

    return_model return_model;
    score_t score_t;
	// Use this for initialization
	void Start () {
        return_model = transform.root.gameObject.GetComponent<return_model>();
        score_t = GameObject.Find("score").GetComponent<score_t>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.name == "yuka_col")
        {
            // While hit_yuka stays true, later contacts do nothing.
            if(return_model.hit_yuka == false)
            {
                return_model.hit_yuka = true;
                if(score_t.item5use_jiji == true || score_t.item5use_baba == true)
                {
                    score_t.item5use_jiji = false;
                    score_t.item5use_baba = false;
                }
            }
        }
    }
}
