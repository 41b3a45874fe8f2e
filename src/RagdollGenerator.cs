/*
 * Spawns a ragdoll from a prefab, copies the pose of an existing bone hierarchy onto it and gives
 * it one of several preset launches. Generate places the copy at the source root,
 * CopyTransformRecursively applies the launch picked by c_f to the Hips body, and roop_bone then
 * copies local rotations down every bone below Hips, matched by name.
 */
using UnityEngine;

public class RagdollGenerator : MonoBehaviour
{
    public GameObject ragdollPrefab;
    GameObject ragdoll;
    GameObject target;
    return_model r_f;
    bool kabe;
    int bangou;
    col_r col_r;
    col_l col_l;
    CameraMove CameraMove;

    /// <summary>
    /// originalRoot2 only moves this generator, and z_po is used only by case 0. The return_model
    /// flag is raised last, after the pose is copied and the forces are queued.
    /// </summary>
    public void Generate(Transform originalRoot,Vector3 originalRoot2,float z_po,int c_f)
    {
        ragdoll = Instantiate(ragdollPrefab);
        r_f = ragdoll.GetComponent<return_model>();
        transform.position = originalRoot2;
        col_r = GameObject.Find("col_r").GetComponent<col_r>();
        col_l = GameObject.Find("col_l").GetComponent<col_l>();

        ragdoll.transform.position = originalRoot.transform.position;
        ragdoll.transform.rotation = originalRoot.transform.rotation;

        CopyTransformRecursively(originalRoot, ragdoll.transform,z_po,c_f);
        r_f.retarn_state = true;
    }


    /// <summary>
    /// Only a direct child named Hips is handled, and the prefab needs a child with the same name
    /// that has a Rigidbody. A c_f2 outside 0 to 8 copies rotations but gives the Hips no push.
    /// </summary>
    private void CopyTransformRecursively(Transform src, Transform dst,float z_po2,int c_f2)
    {
        foreach (Transform child in src)
        {
            if(child.name == "Hips")
            {
                Transform dstChild = dst.Find(child.name);
                dstChild.localRotation = child.localRotation;
                if (c_f2 == 0)
                {
                    // With no ForceMode the default ForceMode.Force applies, which is scaled by
                    // mass and the physics step, so this push is far gentler than the Impulse
                    // cases.
                    dstChild.GetComponent<Rigidbody>().AddForce(0.0f, 1.5f,z_po2);
                }
                else if (c_f2 == 1)
                {
                    dstChild.GetComponent<Rigidbody>().velocity = new Vector3(0.0f, 1.5f, -1.5f);
                    // col_r is checked first, so it wins when both flags are set, and the impulse
                    // then adds impulse/mass on top of the velocity just set.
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
                    item5_mot itm7 = GameObject.Find("item07_m").GetComponent<item5_mot>();
                    itm7.taihou = true;
                    dstChild.GetComponent<Rigidbody>().AddForce(-50,60,0,ForceMode.Impulse);
                    // Torque with no mode is ForceMode.Force, so (0,-1000,0) acts for one step and
                    // spins the body about the vertical axis.
                    dstChild.GetComponent<Rigidbody>().AddTorque(Vector3.down * 1000);
                }
                else if (c_f2 == 3)
                {
                    item5_mot itm7 = GameObject.Find("item07_m").GetComponent<item5_mot>();
                    itm7.taihou = true;
                    dstChild.GetComponent<Rigidbody>().AddForce(50, 60, 0, ForceMode.Impulse);
                    dstChild.GetComponent<Rigidbody>().AddTorque(Vector3.down * 1000);
                }
                else if (c_f2 == 4)
                {
                    dstChild.GetComponent<Rigidbody>().AddForce(0, 10, 0, ForceMode.Impulse);
                    dstChild.GetComponent<Rigidbody>().AddTorque(Vector3.down * 1000);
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
                    dstChild.GetComponent<Rigidbody>().AddForce(0, 10, -10, ForceMode.Impulse);
                }
                else if (c_f2 == 8)
                {
                    dstChild.GetComponent<Rigidbody>().AddForce(0, 10, 10, ForceMode.Impulse);
                }
                roop_bone(child, dstChild);

            }
        }
    }

    /// <summary>
    /// Depth-first, each source bone is matched to the same-named child of the copy, and a missing
    /// name leaves Find null so the next line throws. Every matched Rigidbody gets velocity
    /// (0,1.5,-1.5), while the Hips, handled by the caller, keeps its own launch.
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
