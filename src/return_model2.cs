/*
 * Resets a freshly spawned ragdoll and later hands it to RagdollHelper for 1.5 seconds. When
 * retarn_state is raised, Update pulls Hips and body out, moves the root and body to the origin
 * with zero rotation, parents them back and clears script_state. Once hit_yuka is then set,
 * ragdolled is turned on and a coroutine turns it off 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class return_model2 : MonoBehaviour
{
    public bool retarn_state;
    GameObject go;
    FixedJoint fixedJoint;
    GameObject child;
    GameObject child2;
    public GameObject vkou1;
    GameObject vkou1_i;
    public bool hit_yuka = false;

    bool script_state = true;

    // Use this for initialization
    void Start()
    {
        child = transform.Find("Hips").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (script_state == false && hit_yuka == true)
        {
            script_state = true;
            RagdollHelper helper = GetComponent<RagdollHelper>();
            helper.ragdolled = true;
            StartCoroutine(up(1.5f));
        }
        if (retarn_state == true)
        {
            child = transform.Find("Hips").gameObject;
            child2 = transform.Find("body").gameObject;

            // Detaching first lets Hips keep its world pose while the root moves, whereas body is
            // zeroed itself.
            child.transform.parent = null;
            child2.transform.parent = null;

            transform.position = Vector3.zero;
            child2.transform.position = Vector3.zero;

            transform.rotation = Quaternion.Euler(0, 0, 0);
            child2.transform.rotation = Quaternion.Euler(0, 0, 0);

            child2.transform.parent = this.transform;
            child.transform.parent = this.transform;


            script_state = false;
            retarn_state = false;
        }
    }

    IEnumerator up(float time)
    {
        yield return new WaitForSeconds(time);
        RagdollHelper helper = GetComponent<RagdollHelper>();
        helper.ragdolled = false;
    }

    void LateUpdate()
    {
    }
}
