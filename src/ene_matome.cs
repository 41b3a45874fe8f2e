/*
 * Runs the enemy group's turn loop on the shared score_t object. Start resets the stage score and
 * gold, shows the turn banner and schedules next_p, which releases the player and may advance the
 * ball tutorial. When the front row drops, shin_meirei tells the child enemies to advance and then
 * either raises the stage score and checks prizes, or counts a game over. prize_kensaku calls
 * turn_on at once or two seconds later. turn_on recomputes gold rewards and schedules next_p
 * again, which closes the loop. con undoes a game over when the player dodged in time.
 */
using UnityEngine;
using System.Collections;

public class ene_matome : MonoBehaviour {

	public pl pl;
	public GameObject turn_ui;

	/// <summary>
	/// Shared score_t found on the object named "score". It holds the stage score, best score,
	/// gold, prize flags and tutorial step, and gold_k fetches it again.
	/// </summary>
	score_t score;

	public UILabel label_s;
	public UILabel label_s2;
	public UILabel label_t;

	public UILabel label_b;

	public UILabel label_g;

	public GameObject gover_ui;
	public GameObject gover_ui2;

	/// <summary>
	/// Game overs in this run; the third one ends the run in shin_meirei.
	/// </summary>
	int gameover_count;

	/// <summary>
	/// Set to 1 by shin_meirei when an enemy reaches the bottom, and cleared to 0 within this class
	/// only by con.
	/// </summary>
	public int gameover;

	public UILabel nokori_go;

	/// <summary>
	/// Counter reused by serch_ball and reset to 0 on each call.
	/// </summary>
	int kazu;

	public GameObject prize_w2;
	public GameObject prize_w3;
	public GameObject prize_w4;
	public GameObject prize_w5;
	public GameObject prize_w6;
	public GameObject prize_w7;
	public GameObject prize_w8;
	public GameObject prize_w9;

	public GameObject prize_eff;
	public hitu_gage hitu_gage;

	GameObject prize_eff_i;

	public GameObject g_up;
	public GameObject g_up_eff;

	GameObject g_up_eff_i;

	public int warai_f;

	public UILabel label_dm2;
	public UILabel label_dt2;

	/// <summary>
	/// Current gold tier: dm is the d_gold value and dm2, always written as three times dm here, is
	/// the t_gold value; g_10 multiplies both by 5.
	/// </summary>
	int dm;
	int dm2;

	public GameObject gov_se;
	public GameObject sound_se;
	public GameObject truen_se;
	public GameObject priz_se;

	/// <summary>
	/// Holds only the most recently spawned sound effect; each Instantiate overwrites it.
	/// </summary>
	GameObject se_i;

	// Use this for initialization
	void Start () {
		// Starts the stage score at 1 and run gold at 0 but keeps the best score b_score, then
		// shows all three on the labels.
		score = GameObject.Find ("score").GetComponent<score_t> ();
		score.s_score = 1;
		label_s.text = score.s_score.ToString ();
		label_s2.text = score.s_score.ToString ();

		score.gold = 0;
		label_g.text = score.gold.ToString();

		label_b.text = score.b_score.ToString() ;

		turn_ui.SetActive (true);

		// The first turn begins one second later through next_p, the same delay turn_on uses.
		Invoke("next_p",1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//designtミッション
	void prize_kensaku()
	{
		// Checks prizes 2 to 9 in order and awards at most one per call. A prize fires only while
		// its flag pri_rkN is 0 and its target pri_scN equals the stage score exactly. For
		// example, with pri_sc3 at 12 and s_score at 12, prize 3 is shown and flagged 1 in memory
		// and in PlayerPrefs, so it cannot fire again.
		if(score.pri_rk2 == 0 && score.pri_sc2 == score.s_score)//景品２
		{
			se_i =  (GameObject)Instantiate(priz_se);

			prize_w2.SetActive(true);
			score.pri_rk2 = 1;
			PlayerPrefs.SetInt("pri_rk2",1);
			// The next turn is delayed 2 s so the prize window stays up; pw_del hides it after the
			// same 2 s.
			Invoke("turn_on",2f);
			prize_eff_i = (GameObject)Instantiate(prize_eff);
			StartCoroutine(pw_del(prize_w2,2f));
		}
		else if(score.pri_rk3 == 0 && score.pri_sc3 == score.s_score)//景品３
		{
			se_i =  (GameObject)Instantiate(priz_se);

			prize_w3.SetActive(true);
			score.pri_rk3 = 1;
			PlayerPrefs.SetInt("pri_rk3",1);
			Invoke("turn_on",2f);
			prize_eff_i = (GameObject)Instantiate(prize_eff);
			StartCoroutine(pw_del(prize_w3,2f));
		}
		else if(score.pri_rk4 == 0 && score.pri_sc4 == score.s_score)//景品４
		{
			se_i =  (GameObject)Instantiate(priz_se);

			prize_w4.SetActive(true);
			score.pri_rk4 = 1;
			PlayerPrefs.SetInt("pri_rk4",1);
			Invoke("turn_on",2f);
			prize_eff_i = (GameObject)Instantiate(prize_eff);
			StartCoroutine(pw_del(prize_w4,2f));
		}
		else if(score.pri_rk5 == 0 && score.pri_sc5 == score.s_score)//景品５
		{
			se_i =  (GameObject)Instantiate(priz_se);

			prize_w5.SetActive(true);
			score.pri_rk5 = 1;
			PlayerPrefs.SetInt("pri_rk5",1);
			Invoke("turn_on",2f);
			prize_eff_i = (GameObject)Instantiate(prize_eff);
			StartCoroutine(pw_del(prize_w5,2f));
		}
		else if(score.pri_rk6 == 0 && score.pri_sc6 == score.s_score)//景品６
		{
			se_i =  (GameObject)Instantiate(priz_se);

			prize_w6.SetActive(true);
			score.pri_rk6 = 1;
			PlayerPrefs.SetInt("pri_rk6",1);
			Invoke("turn_on",2f);
			prize_eff_i = (GameObject)Instantiate(prize_eff);
			StartCoroutine(pw_del(prize_w6,2f));
		}
		else if(score.pri_rk7 == 0 && score.pri_sc7 == score.s_score)//景品7
		{
			se_i =  (GameObject)Instantiate(priz_se);

			prize_w7.SetActive(true);
			score.pri_rk7 = 1;
			PlayerPrefs.SetInt("pri_rk7",1);
			Invoke("turn_on",2f);
			prize_eff_i = (GameObject)Instantiate(prize_eff);
			StartCoroutine(pw_del(prize_w7,2f));
		}
		else if(score.pri_rk8 == 0 && score.pri_sc8 == score.s_score)//景品８
		{
			se_i =  (GameObject)Instantiate(priz_se);

			prize_w8.SetActive(true);
			score.pri_rk8 = 1;
			PlayerPrefs.SetInt("pri_rk8",1);
			Invoke("turn_on",2f);
			prize_eff_i = (GameObject)Instantiate(prize_eff);
			StartCoroutine(pw_del(prize_w8,2f));
		}
		else if(score.pri_rk9 == 0 && score.pri_sc9 == score.s_score)//景品９
		{
			se_i =  (GameObject)Instantiate(priz_se);

			prize_w9.SetActive(true);
			score.pri_rk9 = 1;
			PlayerPrefs.SetInt("pri_rk9",1);
			Invoke("turn_on",2f);
			prize_eff_i = (GameObject)Instantiate(prize_eff);
			StartCoroutine(pw_del(prize_w9,2f));
		}
		else
		{
			// No prize was reached, so the next turn starts at once.
			turn_on();
		}
	}

	/// <summary>
	/// Coroutine that deactivates the given object after the given number of seconds.
	/// </summary>
	IEnumerator pw_del(GameObject o,float time)
	{
		
		yield return new WaitForSeconds(time);
		
		
		o.SetActive(false);
		
		
		
	}

	void gold_keisan(int a , int b)
	{
		// Writes the pair to each direct child tagged "ene", a as d_gold and b as t_gold; deeper
		// descendants are not visited.
		foreach (Transform child in this.transform)//子を順次処理
		{
			if(child.gameObject.tag == "ene")
			{
				ene e = child.GetComponent<ene>();
				e.d_gold = a;
				e.t_gold = b;
			}
		}
	}
	//金貨
	public void gold_k()
	{
		score = GameObject.Find ("score").GetComponent<score_t> ();
		// Picks the tier in steps of 5 of the stage score: dm is s_score / 5 + 1, capped at 27
		// from 130 up, and dm2 is 3 * dm. For example, s_score 23 gives dm 5 and dm2 15, which go
		// to all enemies and both labels. A negative score matches no branch and changes nothing.
		if (score.s_score >= 0 && score.s_score < 5) {
			dm = 1;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 5 && score.s_score < 10) {
			dm = 2;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 10 && score.s_score < 15) {
			dm = 3;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 15 && score.s_score < 20) {
			dm = 4;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 20 && score.s_score < 25) {
			dm = 5;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 25 && score.s_score < 30) {
			dm = 6;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 30 && score.s_score < 35) {
			dm = 7;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 35 && score.s_score < 40) {
			dm = 8;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 40 && score.s_score < 45) {
			dm = 9;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 45 && score.s_score < 50) {
			dm = 10;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 50 && score.s_score < 55) {
			dm = 11;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 55 && score.s_score < 60) {
			dm = 12;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 60 && score.s_score < 65) {
			dm = 13;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 65 && score.s_score < 70) {
			dm = 14;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 70 && score.s_score < 75) {
			dm = 15;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 75 && score.s_score < 80) {
			dm = 16;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 80 && score.s_score < 85) {
			dm = 17;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 85 && score.s_score < 90) {
			dm = 18;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 90 && score.s_score < 95) {
			dm = 19;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 95 && score.s_score < 100) {
			dm = 20;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 100 && score.s_score < 105) {
			dm = 21;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 105 && score.s_score < 110) {
			dm = 22;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 110 && score.s_score < 115) {
			dm = 23;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 115 && score.s_score < 120) {
			dm = 24;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 120 && score.s_score < 125) {
			dm = 25;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 125 && score.s_score < 130) {
			dm = 26;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		} else if (score.s_score >= 130) {
			dm = 27;
			dm2= dm * 3;
			gold_keisan(dm,dm2);
			label_dm2.text = dm.ToString ();
			label_dt2.text = dm2.ToString ();
		}
	}

	public void g_10()
	{
		// Multiplies the current tier by 5, so dm 5 / dm2 15 become 25 / 75. A second call
		// compounds this to 25 times, and the next gold_k restores the plain tier.
		dm = dm * 5;
		dm2= dm2 * 5;
		label_dm2.text = dm.ToString ();
		label_dt2.text = dm2.ToString ();
		gold_keisan(dm,dm2);
	}


	//ターン開始
	public void turn_on()
	{
		// Gold is recomputed first so the reward labels match the stage score reached this turn.
		gold_k ();
		// The tier in gold_k rises exactly at the multiples of 5 from 5 to 130, so the gold-up
		// notice and effect appear on those scores; on any other score the notice is hidden.
		if (score.s_score == 5 || score.s_score == 10 || score.s_score == 15 || score.s_score == 20 || score.s_score == 25 ||
		    score.s_score == 30 || score.s_score == 35 || score.s_score == 40 || score.s_score == 45 || score.s_score == 50 ||
		    score.s_score == 55 || score.s_score == 60 || score.s_score == 65 || score.s_score == 70 || score.s_score == 75 ||
		    score.s_score == 80 || score.s_score == 85 || score.s_score == 90 || score.s_score == 95 || score.s_score == 100 ||
		    score.s_score == 105 || score.s_score == 110 || score.s_score == 115 || score.s_score == 120 || score.s_score == 125 ||
		    score.s_score == 130) {
			g_up.SetActive(true);
			g_up_eff_i = (GameObject)Instantiate(g_up_eff);
		}else
		{

			g_up.SetActive(false);
		}
		se_i =  (GameObject)Instantiate(truen_se);
		turn_ui.SetActive (true);
		// next_p runs one second later and releases the player for the new turn.
		Invoke("next_p",1f);
	}

	//生き残っている敵球数を調べる
	public int serch_ball()
	{
		// Counts the direct children tagged "ene_ball", returning 0 when there are none.
		kazu = 0;
		foreach (Transform child in this.transform)//子を順次処理
		{
			if(child.gameObject.tag == "ene_ball")
			{
				kazu = kazu + 1;

			}
		}
		return kazu;
	}

	//前列が下がった時の次のターンの命令
	public void shin_meirei()
	{

		foreach (Transform child in this.transform)//子を順次処理
		{
			// A direct child whose world z is below -4 has reached the bottom. An enemy there sets
			// gameover and is still given shingun_ene = 1, and a ball there is destroyed. Every
			// child above that line is told to move again.
			if(child.transform.position.z < -4)//最下層まで下がっている敵なら
			{
				if(child.tag == "ene")
				{

					gameover = 1;

					ene e = child.GetComponent<ene>();
					e.shingun_ene = 1;
					warai_f= 1;

				}
				else if(child.tag == "ene_ball")//一緒に落ちた球は消滅
				{
					Destroy(child.gameObject);
				}


			}
			else//下がった列の敵は再移動
			{

				ene e = child.GetComponent<ene>();
				e.shingun_ene = 1;
				

			}
		}



		// Decided only after every child has been checked, so one enemy at the bottom makes the
		// whole turn a game over.
		if(gameover == 0)//ゲームオーバーでなかった場合
		{
			// Surviving the drop adds one to the stage score and lifts b_score in memory when it
			// is passed; b_score is stored in PlayerPrefs only at the final game over.
			score.s_score = score.s_score + 1;
			label_s.text = score.s_score.ToString ();
			label_s2.text = score.s_score.ToString ();

			if(score.s_score > score.b_score)
			{
				score.b_score = score.s_score;
				label_b.text = score.b_score.ToString() ;
			}

			pl.pol.SetActive(true);
			// prize_kensaku ends in turn_on, which starts the next turn.
			prize_kensaku();
			
			
		}
		else//ゲームオーバーだった場合
		{
			//ゲームオーバーした回数を増やしていく
			gameover_count = gameover_count +1;

			// Continues left: 2 after the first game over, 1 after the second.
			int last = 3 -gameover_count;


			se_i =  (GameObject)Instantiate(gov_se);
			sound_se.SetActive(false);

			if(gameover_count < 3)//まだ3回未満なら
			{
				gover_ui.SetActive(true);
				nokori_go.text = last.ToString();
			}
			else//３回目ならゲームオーバー
			{

				// The third game over adds this run's gold to the total gold_t and stores it with
				// the best score. It also resets youhei_f to 0 and boll_kosu to 1 in both memory
				// and PlayerPrefs, then loads the result scene after 2 s.
				score.gold_t = score.gold + score.gold_t;

				PlayerPrefs.SetInt("gold_t",score.gold_t);

				PlayerPrefs.SetInt("b_score",score.b_score);


				score.youhei_f = 0;
				PlayerPrefs.SetInt("youhei_f",0);

				gover_ui2.SetActive(true);
				score.boll_kosu=1;
				PlayerPrefs.SetInt("boll_kosu",1);

				Invoke("result_l",2f); 

			}
		}
	}

	void result_l()
	{
		FadeManager.Instance.LoadLevel ("result",0.3f);
	}


	//プレイヤー回避が間に合っていたら
	public void con()
	{
		// Clears the game over and warai_f flags and takes one off the stage score.
		gameover = 0;

		warai_f = 0;

		score.s_score = score.s_score - 1;
	}

	//次のターンへ
	void next_p()
	{

		// Clears the player's movement, AI mode, pose and special flags, calls mvf_t and
		// re-enables the gauge by setting game_tyu to false.
		turn_ui.SetActive (false);
		
		hitu_gage.game_tyu = false;
		
		pl.ai_modo = 0;
		
		pl.r_idou = false;
		pl.l_idou = false;
		pl.s_idou = false;
		
		pl.mvf_t();

		pl.pose = false;
		pl.hitu = false;

		// Advances the ball tutorial and pauses the player with pose = true in each step. Step 1
		// becomes 2 and runs nt2 after 0.5 s. Step 2 becomes 3 and runs hitu_gage.tuto and nt3 at
		// once. Step 4 stays 4 and runs nt4. Any other value leaves the player free.
		if(score.n_ball_tuto == 1)
		{
			score.n_ball_tuto = 2;
			pl.pose = true;
			Invoke("nt2",0.5f);
		}
		else if(score.n_ball_tuto == 2)
		{
			pl.pose = true;
			score.n_ball_tuto = 3;
			hitu_gage.tuto();
			nt3();
		}
		else if(score.n_ball_tuto == 4)
		{
			pl.pose = true;
			nt4();
		}


	}

	void nt2()
	{
		pl.nt2f ();

	}

	void nt3()
	{
		pl.nt3f ();
	}

	void nt4()
	{
		pl.nt4f ();
	}
}
