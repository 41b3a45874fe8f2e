/*
 * Runs a countdown of tim seconds (40 by default) on the wall clock for the item the current
 * character holds. On the first active frame it finds that character by score_t.jiji_baba and
 * fixes the end time. After the deadline, if slot charas[item_mot-1] is 4, it sets it to 2, calls
 * item_mot_flo when a character was found and destroys itself. Before the deadline, a slot value
 * of 1 destroys it early.
 */
using UnityEngine;

public class ochi_item_t : MonoBehaviour {

	DragRigidbody DragRigidbody;

    bool kenskau;

    GameObject ochi;

    bool start_t_f;

    public bool start_timer;

	System.TimeSpan ts;
    System.TimeSpan ts1;
    /// <summary>
    /// A zero span that the remaining time is compared with.
    /// </summary>
    System.TimeSpan ts2 =new System.TimeSpan(0,0,0,0);

	System.DateTime startDateTime1;
	System.DateTime endDateTime;

	public int tim=40;

    item5_mot item5_mot;
    takara_master takara_master;

	score_t score_t;

    void Start()
    {
		takara_master = GameObject.Find ("takara").GetComponent<takara_master>();
        start_timer=true;
		score_t = GameObject.Find ("score").GetComponent<score_t> ();

    }

    void Update()
    {



        if (start_timer==true)
        {

            // kenskau and start_t_f make the search and the end time happen once; later frames
            // only compare times.
            if (kenskau!=true)
            {
                kenskau = true;

				ochi_kensaku ();

            }

            if (start_t_f!=true)
            {
                start_t_f = true;

				ts1 = new System.TimeSpan(0,0,0,tim);
                // DateTime.Now is wall-clock time, so the countdown does not follow
                // Time.timeScale.
                startDateTime1 = System.DateTime.Now;
                endDateTime = startDateTime1+ts1;
            }

            ts = endDateTime - System.DateTime.Now;


            // At exactly zero neither branch runs, and the next frame handles it.
            if (ts < ts2)
            {

                // item_mot is 1-based, so item_mot 3 reads charas[2]. If the slot is not 4 after
                // the deadline, the component stays and checks again every frame.
                if (takara_master.charas [(DragRigidbody.item_mot-1)] ==4) {

					takara_master.charas [(DragRigidbody.item_mot-1)] = 2;


					if(ochi==null){
						
					}else{
						DragRigidbody.item_mot_flo ();
					}

					Destroy (this.gameObject);

				}


			} else if (ts > ts2) {

                

                if (takara_master.charas [(DragRigidbody.item_mot-1)] ==1) {
                    
                    Destroy (this.gameObject);
                }

            }





        }


    }

	void ochi_kensaku(){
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





    void i5_kensaku()
    {
		item5_mot = GameObject.Find ("item05_m").GetComponent<item5_mot>();    
    }





}
