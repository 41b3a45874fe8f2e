/*
 * Limits a touch item to tim seconds (40). On the first active frame it looks up the object named
 * o_item8(Clone)_pos with its item7_touch, finds the current character's DragRigidbody and fixes a
 * wall-clock end time. At the deadline it calls item7_modoshi and turns off hit_mode when that
 * object exists, then destroys itself. It destroys itself earlier when charas[item_mot-1] is 1, or
 * when item7_touch.kota_hasha shows that a touch was already handled.
 */
using UnityEngine;

public class ochi_item_t_i7 : MonoBehaviour {


    bool kenskau;

    bool start_t_f;

    public bool start_timer_i7;

	System.TimeSpan ts;
    System.TimeSpan ts1;
    System.TimeSpan ts2 =new System.TimeSpan(0,0,0,0);

	System.DateTime startDateTime1;
	System.DateTime endDateTime;

	int tim=40;

    item7_touch item7_touch;
    takara_master takara_master;

    GameObject i7;
    GameObject ochi;
    DragRigidbody DragRigidbody;
	score_t score_t;
    void Start()
    {
		score_t = GameObject.Find ("score").GetComponent<score_t> ();

		takara_master = GameObject.Find ("takara").GetComponent<takara_master>();
        start_timer_i7=true;
    }

    void Update()
    {

        if (start_timer_i7==true)
        {

            if (kenskau!=true)
            {
                kenskau = true;

                i7_kensaku();

				ochi_kensaku ();
            }

           if (start_t_f!=true)
            {
                start_t_f = true;

				ts1 = new System.TimeSpan(0,0,0,tim);
                startDateTime1 = System.DateTime.Now;
                endDateTime = startDateTime1+ts1;
            }

            // ts goes negative once the end time passes. For example, 40.01 s after the start it
            // is about -0.01 s, which is below the zero span ts2.
            ts = endDateTime - System.DateTime.Now;

            if (ts < ts2)
            {

                if(i7==null){

                }else{

					ochi = null;

					DragRigidbody.item7_modoshi ();
					item7_touch.hit_mode = false;
				}

				Destroy (this.gameObject);
			} else if (ts > ts2) {

				// item_mot is 1-based, so item_mot 8 checks charas[7].
				if (takara_master.charas [(DragRigidbody.item_mot-1)] ==1) {
					print ("c");
					Destroy (this.gameObject);
				}

			}

			// kota_hasha lasts one second after a touch, so the timer is dropped if it sees the
			// touch within that second.
			if (kenskau == true&&i7!=null&&item7_touch.kota_hasha) {

				Destroy (this.gameObject);
			}



        }

    }




    void i7_kensaku()
    {    
        // With no object named exactly "o_item8(Clone)_pos" on the first timer frame, i7 stays null.
        i7 = GameObject.Find("o_item8(Clone)_pos");
        if (i7 != null) item7_touch = i7.GetComponent<item7_touch>();
    }

    void ochi_kensaku()
    {    
		// jiji_baba 0 searches jiji_main and 1 searches ochi_main; with several matches the last
		// one wins.
		if (score_t.jiji_baba == 0) {
			foreach (GameObject ojisan in GameObject.FindGameObjectsWithTag("jiji_main")) {
				DragRigidbody = ojisan.GetComponent<DragRigidbody>();
				ochi = ojisan;
			}
		} else if (score_t.jiji_baba == 1) {
			
			foreach (GameObject obaba in GameObject.FindGameObjectsWithTag("ochi_main")) {
				DragRigidbody = obaba.GetComponent<DragRigidbody>();
				ochi = obaba;
			}
		}
	}







}
