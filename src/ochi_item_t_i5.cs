/*
 * Gives a clickable item a 40-second limit. On the first active frame it looks up the object named
 * item07_m with its item5_mot and fixes a wall-clock end time. When the time passes, it fires that
 * item through eff, disables its collider and hit_mode, and destroys itself. It destroys itself
 * earlier if item5_mot reports hasya_tai.
 */
using UnityEngine;

public class ochi_item_t_i5 : MonoBehaviour {


    bool kenskau;

    bool start_t_f;

    public bool start_timer_i5;

	System.TimeSpan ts;
    System.TimeSpan ts1;
    System.TimeSpan ts2 =new System.TimeSpan(0,0,0,0);

	System.DateTime startDateTime1;
	System.DateTime endDateTime;

	int tim=40;

    item5_mot item5_mot;
    takara_master takara_master;

    GameObject i5;

    void Start()
    {
		takara_master = GameObject.Find ("takara").GetComponent<takara_master>();
        start_timer_i5=true;
    }

    void Update()
    {

        if (start_timer_i5==true)
        {

            // Both one-time blocks run on the first frame the timer is on, so the lookup happens
            // once.
            if (kenskau!=true)
            {
                kenskau = true;

                i5_kensaku();
            }

            if (start_t_f!=true)
            {
                start_t_f = true;

				ts1 = new System.TimeSpan(0,0,0,tim);
                startDateTime1 = System.DateTime.Now;
                endDateTime = startDateTime1+ts1;
            }

            ts = endDateTime - System.DateTime.Now;

            if (ts < ts2)
            {

                // With no item07_m found, the deadline only destroys this component.
                if(i5==null){

                }else{
                    
                    item5_mot.eff();
                    
                    item5_mot.col_fal();

					item5_mot.hit_mode = false;
				}

					Destroy (this.gameObject);
			}

			// hasya_tai stays true for one second after hasya, so this check catches a firing that
			// happens within that window.
			if (kenskau == true&&i5!=null&&item5_mot.hasya_tai) {
				Destroy (this.gameObject);
			}





        }


    }




    void i5_kensaku()
    {
        i5 = GameObject.Find ("item07_m");

		if (i5 != null) item5_mot = i5.GetComponent<item5_mot>();    
    }





}
