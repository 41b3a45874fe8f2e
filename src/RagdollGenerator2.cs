/*
 * Spawns and launches a ragdoll the same way as RagdollGenerator, but the pose comes from this
 * object's own hierarchy and the copy's Animator is switched off. Its presets run 0 to 9, cases 4,
 * 7, 8 and 9 differ from the other generator, and cases 2 and 3 leave item07_m alone. After setup
 * it raises return_model2.retarn_state, so on its next Update return_model2 re-roots the copy at
 * the world origin.
 */
using UnityEngine;

public class RagdollGenerator2 : MonoBehaviour
{
    public GameObject ragdollPrefab;
    GameObject ragdoll;
    GameObject target;
    return_model2 r_f;
    bool kabe;
    int bangou;
    col_r col_r;
    col_l col_l;
    CameraMove CameraMove;

    public void Generate(float z_po,int c_f)
    {
        ragdoll = Instantiate(ragdollPrefab);
        r_f = ragdoll.GetComponent<return_model2>();

        Animator ani = ragdoll.GetComponent<Animator>();
        // A running Animator could overwrite the copied bone rotations every frame, and the prefab
        // must have one or this line throws.
        ani.enabled = false;

        col_r = GameObject.Find("col_r").GetComponent<col_r>();
        col_l = GameObject.Find("col_l").GetComponent<col_l>();

        // The copy starts exactly on this object, which is also the pose source passed below.
        ragdoll.transform.position = transform.position;
        ragdoll.transform.rotation = transform.rotation;

        CopyTransformRecursively(transform, ragdoll.transform,z_po,c_f);
        r_f.retarn_state = true;
    }


    private void CopyTransformRecursively(Transform src, Transform dst,float z_po2,int c_f2)
    {
        foreach (Transform child in src)
        {
            // Only a direct child named Hips is copied, and a c_f2 outside 0 to 9 still copies
            // rotations but gives the Hips no push.
            if(child.name == "Hips")
            {
                Transform dstChild = dst.Find(child.name);
                dstChild.localRotation = child.localRotation;
                if (c_f2 == 0)
                {
                    dstChild.GetComponent<Rigidbody>().AddForce(0.0f, 1.5f,z_po2);
                }
                else if (c_f2 == 1)
                {
                    dstChild.GetComponent<Rigidbody>().velocity = new Vector3(0.0f, 1.5f, -1.5f);
                    if(col_r.col_touch == true)
                    {
                        col_r.hihyouji();
                        dstChild.GetComponent<Rigidbody>().AddForce(5,3,-1,ForceMode.Impulse);
                    }
                    else if (col_l.col_touch == true)
                    {
                        col_l.hihyouji();
                        dstChild.GetComponent<Rigidbody>().AddForce(-5, 3, -1, ForceMode.Impulse);
                    }
                }
                //体砲
                else if (c_f2 == 2)
                {
                    dstChild.GetComponent<Rigidbody>().AddForce(-50, 60, 0, ForceMode.Impulse);
                    dstChild.GetComponent<Rigidbody>().AddTorque(Vector3.down * 1000);
                }
                else if (c_f2 == 3)
                {
                    dstChild.GetComponent<Rigidbody>().AddForce(50, 60, 0, ForceMode.Impulse);
                    dstChild.GetComponent<Rigidbody>().AddTorque(Vector3.down * 1000);
                }
                else if (c_f2 == 4)
                {
                    // Logs a fixed marker to the console each time this preset fires.
                    print("kinoko");
                    // An Impulse changes velocity at once by force/mass, so a 10 kg Hips gains
                    // (1,0,2) m/s.
                    dstChild.GetComponent<Rigidbody>().AddForce(10,0,20,ForceMode.Impulse);
                }
                else if (c_f2 == 5)
                {
                    dstChild.GetComponent<Rigidbody>().AddForce(0, 30, 10, ForceMode.Impulse);
                    dstChild.GetComponent<Rigidbody>().AddTorque(Vector3.down * 1000);
                }
                else if (c_f2 == 6)
                {
                    dstChild.GetComponent<Rigidbody>().AddForce(0, 1.5f, 100f);
                }
                else if (c_f2 == 7)
                {
                    dstChild.GetComponent<Rigidbody>().AddForce(0, 10, 5, ForceMode.Impulse);
                }
                else if(c_f2 == 8)
                {
                    dstChild.GetComponent<Rigidbody>().AddForce(-20, 0, 0, ForceMode.Impulse);
                }
                else if (c_f2 == 9)
                {
                    dstChild.GetComponent<Rigidbody>().AddForce(0, 10, -10, ForceMode.Impulse);
                }
                roop_bone(child, dstChild);

            }
        }
    }

    /// <summary>
    /// Recursive depth-first copy of local rotations by bone name, giving every matched Rigidbody
    /// the velocity (0,1.5,-1.5). A bone name absent from the copy makes Find return null, and the
    /// next line throws.
    /// </summary>
    private void roop_bone(Transform child_r, Transform dstChild_r)
    {
        foreach (Transform child_r2 in child_r)
        {
            Transform dstChild_r2 = dstChild_r.Find(child_r2.name);
            dstChild_r2.localRotation = child_r2.localRotation;
            if (dstChild_r2.GetComponent<Rigidbody>() != null)
            {
                dstChild_r2.GetComponent<Rigidbody>().velocity = new Vector3(0.0f, 1.5f, -1.5f);
            }
            roop_bone(child_r2, dstChild_r2);
        }
    }

}
