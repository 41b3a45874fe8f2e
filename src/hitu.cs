/*
 * Click handler for the special-move buttons and the gauge's release button; Start finds score_t
 * on "score" and pl on "taisou_low", so it must run before any click.
 */
using UnityEngine;

public class hitu : MonoBehaviour {
	
	public hitu_gage hitu_gage;

	pl pl;

	score_t score;
	// Use this for initialization
	void Start () {
		score = GameObject.Find ("score").GetComponent<score_t> ();

		this.pl = GameObject.Find("taisou_low").GetComponent<pl> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		print ("hitu_re0");
		// Each button s_hX_N, with X from 1 to 3 and N from 1 to 10, starts move "spN" on the
		// player; for example, s_h2_7 starts "sp7". It acts only while pl.hitu_rock is false and
		// sets the flag first, so later clicks on these buttons do nothing until the flag is
		// cleared elsewhere. In tutorial step 4 the hint tuto3 is hidden.
		if((transform.name == "s_h1_1" && !pl.hitu_rock)||(transform.name == "s_h2_1" && !pl.hitu_rock)||(transform.name == "s_h3_1" && !pl.hitu_rock))
		{
			pl.hitu_rock = true;
			pl.sp1_st("sp1");
			if(score.n_ball_tuto == 4)
			{
				pl.tuto3.SetActive(false);
			}
			// kesu returns the gauge 0.3 s after the move starts.
			Invoke("kesu",0.3f);
		}
		else if((transform.name == "s_h1_2" && !pl.hitu_rock)||(transform.name == "s_h2_2" && !pl.hitu_rock)||(transform.name == "s_h3_2" && !pl.hitu_rock))
		{
			pl.hitu_rock = true;
			pl.sp1_st("sp2");
			if(score.n_ball_tuto == 4)
			{
				pl.tuto3.SetActive(false);
			}
			Invoke("kesu",0.3f);
		}
		else if((transform.name == "s_h1_3" && !pl.hitu_rock)||(transform.name == "s_h2_3" && !pl.hitu_rock)||(transform.name == "s_h3_3" && !pl.hitu_rock))
		{
			pl.hitu_rock = true;
			pl.sp1_st("sp3");
			if(score.n_ball_tuto == 4)
			{
				pl.tuto3.SetActive(false);
			}
			Invoke("kesu",0.3f);
		}
		else if((transform.name == "s_h1_4" && !pl.hitu_rock)||(transform.name == "s_h2_4" && !pl.hitu_rock)||(transform.name == "s_h3_4" && !pl.hitu_rock))
		{
			pl.hitu_rock = true;
			pl.sp1_st("sp4");
			if(score.n_ball_tuto == 4)
			{
				pl.tuto3.SetActive(false);
			}
			Invoke("kesu",0.3f);
		}
		else if((transform.name == "s_h1_5" && !pl.hitu_rock)||(transform.name == "s_h2_5" && !pl.hitu_rock)||(transform.name == "s_h3_5" && !pl.hitu_rock))
		{
			pl.hitu_rock = true;
			pl.sp1_st("sp5");
			if(score.n_ball_tuto == 4)
			{
				pl.tuto3.SetActive(false);
			}
			Invoke("kesu",0.3f);
		}
		else if((transform.name == "s_h1_6" && !pl.hitu_rock)||(transform.name == "s_h2_6" && !pl.hitu_rock)||(transform.name == "s_h3_6" && !pl.hitu_rock))
		{
			pl.hitu_rock = true;
			pl.sp1_st("sp6");
			if(score.n_ball_tuto == 4)
			{
				pl.tuto3.SetActive(false);
			}
			Invoke("kesu",0.3f);
		}
		else if((transform.name == "s_h1_7" && !pl.hitu_rock)||(transform.name == "s_h2_7" && !pl.hitu_rock)||(transform.name == "s_h3_7" && !pl.hitu_rock))
		{
			pl.hitu_rock = true;

			pl.sp1_st("sp7");
			if(score.n_ball_tuto == 4)
			{
				pl.tuto3.SetActive(false);
			}
			Invoke("kesu",0.3f);
		}
		else if((transform.name == "s_h1_8" && !pl.hitu_rock)||(transform.name == "s_h2_8" && !pl.hitu_rock)||(transform.name == "s_h3_8" && !pl.hitu_rock))
		{
			print ("s_h8");
			pl.hitu_rock = true;
			pl.sp1_st("sp8");
			if(score.n_ball_tuto == 4)
			{
				pl.tuto3.SetActive(false);
			}
			Invoke("kesu",0.3f);
		}
		else if((transform.name == "s_h1_9" && !pl.hitu_rock)||(transform.name == "s_h2_9" && !pl.hitu_rock)||(transform.name == "s_h3_9" && !pl.hitu_rock))
		{
			pl.hitu_rock = true;
			pl.sp1_st("sp9");
			if(score.n_ball_tuto == 4)
			{
				pl.tuto3.SetActive(false);
			}
			Invoke("kesu",0.3f);
		}
		else if((transform.name == "s_h1_10" && !pl.hitu_rock)||(transform.name == "s_h2_10" && !pl.hitu_rock)||(transform.name == "s_h3_10" && !pl.hitu_rock))
		{
			pl.hitu_rock = true;
			pl.sp1_st("sp10");
			if(score.n_ball_tuto == 4)
			{
				pl.tuto3.SetActive(false);
			}
			Invoke("kesu",0.3f);
		}
		else if(transform.name == "hitu_re" )
		{
			print ("hitu_re");
			hitu_gage.hanashita();
		}
	}

	void kesu()
	{
		// Resets the gauge with modoshi and clears its ones flag.
		hitu_gage.modoshi ();
		hitu_gage.ones = false;
	}
}
