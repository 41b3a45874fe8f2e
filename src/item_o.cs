/*
 * st_item6 starts a wandering loop after 0.5 s. ai_rot picks a target yaw from the current
 * position, rot_f starts a forward walk of random length, and walk_fo hands control to taiki_f,
 * which sets rot_start so the polling coroutine calls ai_rot again. Each turn and each walk spawns
 * a soujiki instance. cansel_item6 stops the chain and restores physics, while trigger and
 * collision callbacks separately track floor contact and spawn a dosun effect.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Behaviour for a spawned item object: landing effect, floor contact flag, animator pulses and,
/// for o_item_6 and o_item_8 clones, random wandering.
/// </summary>
public class item_o : MonoBehaviour
{
    /// <summary>
    /// True while this object touches an object named yuka or yuka_col, and false again when that
    /// contact ends.
    /// </summary>
    public bool tyakuchi;

    public GameObject item_pos;
    public GameObject item_pos2;


    public Animator anim;
    bool ai_on;

    bool ai_rot_s;
    bool ai_walk_s;
    bool rot_start;

    float rot_y_timing;

    float taiki_t;

    Rigidbody rb;
    float rot_y_r;

    Vector3 zVel;


    public GameObject dosun;
    GameObject dosun_i;
    public bool dosun_int;
    bool dosun_fast;

    public GameObject soujiki;
    GameObject soujiki_i;

    void Start()
    {
    }

    void soujiki_f()
    {
        soujiki_i = (GameObject)Instantiate(soujiki);
    }

    void OnTriggerEnter(Collider other)
    {
        // A dosun instance is spawned only when dosun_fast is set, which happens 1 s after a
        // trigger entry with any collider, so the first contact never spawns one. After a spawn,
        // dosun_int blocks further spawns for 3 s until dosun_int_f clears it.
        if (other.name == "yuka_col" && !dosun_int && dosun_fast)
        {
            dosun_int = true;
            Invoke("dosun_int_f", 3);
            dosun_i =(GameObject)Instantiate(dosun);
        }

        if (!dosun_fast)
        {
            Invoke("fast", 1);
        }
    }

    void fast()
    {
        dosun_fast = true;
    }

    void dosun_int_f()
    {
        dosun_int = false;
    }

    void Update()
    {
        if (ai_rot_s)
        {
            // Slerp with deltaTime * 3 eases the rotation toward the target yaw a fraction at a
            // time each frame, rather than snapping to it.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0.0f, rot_y_r, 0.0f), Time.deltaTime * 3);
        }

        if (ai_walk_s)
        {
            // Each frame the velocity is overwritten with 0.7 along the object's local forward
            // axis, converted to world space. Gravity is off during wandering, so the object moves
            // flat.
            zVel = Vector3.forward * 0.7f;
            rb.velocity = transform.TransformDirection(zVel);
        }
    }

    void OnCollisionStay(Collision collisionInfo)
    {
        if (collisionInfo.transform.name == "yuka" || collisionInfo.transform.name == "yuka_col")
        {
            tyakuchi = true;
        }
    }

    void OnCollisionExit(Collision collisionInfo)
    {
        if (collisionInfo.transform.name == "yuka" || collisionInfo.transform.name == "yuka_col")
        {
            tyakuchi = false;
        }
    }

    public void item3_end()
    {
        // The animator bool is true for only 0.02 s, so the animator sees a short pulse; item3_st
        // does the same with st.
        anim.SetBool("def", true);
        Invoke("item3_f", 0.02f);
    }

    void item3_f()
    {
        anim.SetBool("def", false);
    }


    public void item3_st()
    {
        anim.SetBool("st", true);
        Invoke("item3_st_f", 0.02f);
    }

    void item3_st_f()
    {
        anim.SetBool("st", false);
    }

    public void st_item6()
    {
        Invoke("st_item62", 0.5f);
    }

    void st_item62()
    {
        rb = GetComponent<Rigidbody>();
        rb.isKinematic = false;
        // Making the body non-kinematic lets the velocity set in Update move it, and turning
        // gravity off keeps it from falling while it wanders.
        rb.useGravity = false;
        StartCoroutine("ai_on_s");
    }

    IEnumerator ai_on_s()
    {
        ai_on = true;
        rot_start = true;
        // Checks rot_start every frame so that ai_rot runs once per cycle, when taiki_f sets it
        // again. The loop ends on the first frame after ai_on is cleared.
        while (ai_on)
        {
            if (rot_start)
            {
                rot_start = false;
                ai_rot();
            }

            yield return null;
        }
    }

    public void cansel_item6()
    {
        // Clearing ai_on ends the polling coroutine, and the CancelInvoke calls drop whichever
        // turn, walk or wait step is pending. This relies on rb, which st_item62 assigns.
        ai_on = false;
        rot_start = false;
        CancelInvoke("ai_rot");
        CancelInvoke("rot_f");
        CancelInvoke("walk_fo");
        CancelInvoke("taiki_f");
        ai_rot_s = false;
        ai_walk_s = false;
        rb.isKinematic = true;
        rb.useGravity = true;
    }


    void ai_rot()
    {
        // Beyond z = 1 the yaw is ±150 to 180°, which faces back toward lower z, or ±130° near the
        // x edges. Otherwise it is ±50° near the edges, or any yaw from -180 to 180. For example,
        // at x = 5, z = 2 the yaw is -130. The integer Random.Range excludes 100, so ran is 0 to
        // 99 and one branch always applies.
        if (transform.position.z > 1)
        {
            if (transform.position.x > 4)
            {
                rot_y_r = -130;
            }
            else if (transform.position.x < -4)
            {
                rot_y_r = 130f;
            }
            else
            {
                int ran = Random.Range(0, 100);

                if (ran >= 0 && ran < 50)
                {
                    rot_y_r = Random.Range(150f, 180f);
                }
                else if (ran >= 50 && ran <= 100)
                {
                    rot_y_r = Random.Range(-150f, -180f);
                }
            }
        }
        else
        {
            if (transform.position.x > 4)
            {
                rot_y_r = -50;
            }
            else if (transform.position.x < -4)
            {
                rot_y_r = 50f;
            }
            else
            {

                int ran = Random.Range(0, 100);

                if (ran >= 0 && ran < 50)
                {
                    rot_y_r = Random.Range(0f, 180f);
                }
                else if (ran >= 50 && ran <= 100)
                {
                    rot_y_r = Random.Range(0f, -180f);
                }
            }
        }

        // o_item_6 turns for 2-3 s before walking. o_item_8 starts walking at once while still
        // turning.
        if (transform.name == "o_item_6(Clone)")
        {
            rot_y_timing = Random.Range(2.0f, 3.0f);
            Invoke("rot_f", rot_y_timing);
            ai_rot_s = true;
        }
        else if (transform.name == "o_item_8(Clone)")
        {
            rot_f();
            ai_rot_s = true;
        }


        soujiki_f();
    }

    void rot_f()
    {
        if (transform.name == "o_item_6(Clone)")
        {
            ai_rot_s = false;
        }
        else if (transform.name == "o_item_8(Clone)")
        {
        }


        // Walk lasts 0.5-1 s. o_item_6 then waits 1-3 s before its next turn, while o_item_8 turns
        // again immediately.
        rot_y_timing = Random.Range(0.5f, 1f);
        ai_walk_s = true;
        soujiki_f();
        Invoke("walk_fo", rot_y_timing);
    }

    void walk_fo()
    {
        if (transform.name == "o_item_6(Clone)")
        {
            ai_walk_s = false;
            taiki_t = Random.Range(1.0f, 3.0f);
            Invoke("taiki_f", taiki_t);
        }
        else if (transform.name == "o_item_8(Clone)")
        {
            taiki_f();
        }
    }

    void taiki_f()
    {
        rot_start = true;
    }

}
