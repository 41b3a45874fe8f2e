/*
 * Works like hip_yuka_col but for return_model2: the first entry into a trigger named yuka_col
 * sets hit_yuka on the root's return_model2 and clears both item5use flags on score_t.
 */
using UnityEngine;

public class hip_yuka_col2 : MonoBehaviour
{

    return_model2 return_model;
    score_t score_t;
    // Use this for initialization
    void Start()
    {
        // Needs return_model2 on the hierarchy root and a scene object named score, both fetched
        // once here.
        return_model = transform.root.gameObject.GetComponent<return_model2>();
        score_t = GameObject.Find("score").GetComponent<score_t>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "yuka_col")
        {
            if (return_model.hit_yuka == false)
            {
                return_model.hit_yuka = true;
                if (score_t.item5use_jiji == true || score_t.item5use_baba == true)
                {
                    score_t.item5use_jiji = false;
                    score_t.item5use_baba = false;
                }
            }
        }
    }
}
