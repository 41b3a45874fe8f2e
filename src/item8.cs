/*
 * Uses modori as a small state machine. Outside code sets it to 1, then Update moves it to 2 and
 * calls modori3. modori3 sets 3, clears score_t.obj_mot_end and schedules modori2 to reset modori
 * to 0 after two seconds. While modori is 3, FixedUpdate eases the rotation toward zero.
 */
using UnityEngine;

public class item8 : MonoBehaviour {

	public int modori;

    DragRigidbody DragRigidbody;
    score_t score_t;
	// Use this for initialization
	void Start () {

		score_t = GameObject.Find ("score").GetComponent<score_t> ();

        ochi();
	}
	
	// Update is called once per frame
	void Update () {

        if (modori == 1)
        {
            modori = 2;

            modori3();
        }

	}

	void FixedUpdate(){

		if ( modori == 3) {

            // Each step covers a fraction of the remaining angle, so the rotation approaches zero
            // without a fixed end time.
            transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(Vector3.zero),Time.deltaTime*2f);

        }
	}


    void ochi()
    {
        foreach (GameObject ochi in GameObject.FindGameObjectsWithTag("ochi_main")) {

				DragRigidbody = ochi.GetComponent<DragRigidbody>();

        }
    }

    public void modori2()
    {
        modori = 0;

    }

    void modori3()
    {
        modori = 3;
		score_t.obj_mot_end = false;
        Invoke("modori2",2f);
    }




}
