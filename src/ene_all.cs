/*
 * Spawns waves of enemy objects at shuffled spawn spots. The score sets how many spots are filled,
 * how much hp each enemy gets and which prefab is used, and each wave has one chance-based attempt
 * at a ball object, subject to a cap. Start collects two lists of seven spots, resets the score,
 * shuffles the first list and spawns the opening wave; shingun repeats this with the second list
 * and then calls ene_matome.shin_meirei. umidashi is the shared path: it fixes the wave size,
 * counts existing balls once, then for each spot rolls hp from the score band and either places a
 * ball or instantiates the prefab for that hp tier, sets its hp and calls gold_k. Every spawned
 * object is parented under o_ene_matome. A tutorial mode, switched on when score.n_ball_tuto is 0,
 * fixes waves at two and forces the ball roll on the wave where neko_tuto equals 4.
 */
using UnityEngine;
using System.Collections.Generic;

public class ene_all : MonoBehaviour {

	/// <summary>
	/// Spots for the opening wave; Start adds pos1 to pos7 to syokiichi in this order, and the list
	/// is shuffled before use.
	/// </summary>
	public GameObject pos1;
	public GameObject pos2;
	public GameObject pos3;
	public GameObject pos4;
	public GameObject pos5;
	public GameObject pos6;
	public GameObject pos7;
	/// <summary>
	/// Spots for each wave spawned through shingun; Start adds upos1 to upos7 to nextichi.
	/// </summary>
	public GameObject upos1;
	public GameObject upos2;
	public GameObject upos3;
	public GameObject upos4;
	public GameObject upos5;
	public GameObject upos6;
	public GameObject upos7;

	/// <summary>
	/// Enemy prefabs by hp tier: ene1 for hp 1 to 2, ene2 for 3 to 9, ene3 for 10 to 14, then
	/// five-wide bands up to ene8 for 35 to 39, and ene9 for 40 and above.
	/// </summary>
	public GameObject ene1;
	public GameObject ene2;
	public GameObject ene3;
	public GameObject ene4;
	public GameObject ene5;
	public GameObject ene6;
	public GameObject ene7;
	public GameObject ene8;
	public GameObject ene9;
    /// <summary>
    /// Spawned in place of an enemy when the ball roll succeeds and the count check passes; it gets
    /// no hp and causes no gold_k call.
    /// </summary>
    public GameObject ene_ball;
	/// <summary>
	/// Holds the instance made for the current spot; it is cleared at the top of each pass so the
	/// null check after the tier chain sees only this spot's result.
	/// </summary>
	GameObject ene1_i;

	/// <summary>
	/// Spots filled in the current wave. Random.Range with ints excludes 7, so this is at most 6,
	/// and index i into the seven-entry list stays in range.
	/// </summary>
	int ninzu;
	public pl pl;
    public GameObject o_ene_matome;
    private ene_matome ene_matome;

    
    //バージョンアップで追加分
    private score_t score;

    /// <summary>
    /// Becomes true once a roll lands in 0 to 10 within a wave; every later spot of that wave then
    /// skips the roll, and it is reset after the loop, so each wave has at most one successful
    /// roll.
    /// </summary>
    public bool boll_umi;
    /// <summary>
    /// Per-spot roll; a value from 0 to 10 means a ball is attempted.
    /// </summary>
    public int boll_kakuritu;
    /// <summary>
    /// Sum of ene_matome.serch_ball() and pl.boll_kosu, refreshed once per wave before the loop and
    /// compared with pl.boll_limit and the score thresholds.
    /// </summary>
    public int serch_ball_s;
    private int d_boll_kosu;     //球で出す数
    /// <summary>
    /// Lower bound for the wave size. Start resets it to 2, and the hp bands at scores 9, 29, 64
    /// and 99 raise it to 3, 4, 5 and 6. It is raised inside the loop after ninzu has been chosen,
    /// so a new minimum takes effect from the next wave.
    /// </summary>
    public int saitei_kosu;      //数
    /// <summary>
    /// Counts tutorial waves. umidashi adds one before the loop, and a roll made while it equals 4
    /// is forced to succeed and ends the tutorial.
    /// </summary>
    public int neko_tuto;
    public bool neko_tuto_on;
    

    /// <summary>
    /// Keeps its value between spots and waves; a negative s_score matches no band, so the previous
    /// hp is reused.
    /// </summary>
    int hp1 = 1;

    //引数を明確にタイプを定めた事により編集に役立った
    List<GameObject> syokiichi = new List<GameObject>();
    List<GameObject> nextichi = new List<GameObject>();

    // Use this for initialization
    void Start()
    {

        // Overrides any inspector value, so the band raises in umidashi start from a base of 2.
        saitei_kosu = 2;
        // The scene must contain an object named score with a score_t component; otherwise
        // GetComponent runs on null and Start throws before any wave is spawned.
        score = GameObject.Find("score").GetComponent<score_t>();
        ene_matome = o_ene_matome.GetComponent<ene_matome>();
        syokiichi.Add(pos1);
        syokiichi.Add(pos2);
        syokiichi.Add(pos3);
        syokiichi.Add(pos4);
        syokiichi.Add(pos5);
        syokiichi.Add(pos6);
        syokiichi.Add(pos7);
        nextichi.Add(upos1);
        nextichi.Add(upos2);
        nextichi.Add(upos3);
        nextichi.Add(upos4);
        nextichi.Add(upos5);
        nextichi.Add(upos6);
        nextichi.Add(upos7);
        d_boll_kosu = 1;

        // Tutorial mode is entered only when n_ball_tuto is 0.
        if (score.n_ball_tuto == 0)
        {
            neko_tuto_on = true;
        }
        // Resetting the score before the first wave puts every opening enemy in the first band: hp
        // 2, so each one is made from ene1.
        score.s_score = 0;

        // The shuffle rearranges the list in place and returns it, so this assignment keeps the
        // same list object.
        syokiichi = Fisher_Yates_CardDeck_Shuffle(syokiichi);
        umidashi(syokiichi);
        
    }
    
    void serch_ball()
    {
        // The existing balls plus those counted on pl, for example 3 plus 1 gives 4.
        serch_ball_s = ene_matome.serch_ball() + pl.boll_kosu;
    }

    void umidashi(List<GameObject> aList)
    {
        if (neko_tuto_on)
        {
            // The tutorial fixes each wave at two spots, so only the first two shuffled spots are
            // used.
            ninzu = 2;
        }
        else
        {
            // With saitei_kosu 2 this gives 2 to 6; at its highest raise, to 6, every wave fills
            // six of the seven spots.
            ninzu = UnityEngine.Random.Range(saitei_kosu, 7);
        }
        if (neko_tuto_on)
        {
            neko_tuto += 1;
        }
        // Counted once, so a ball made later in this wave is not included; the one-roll limit
        // keeps this count at most one behind.
        serch_ball();

        #region for文

        for (int i = 0; i < ninzu; i++)
        {
            ene1_i = null;

            // Each band picks hp with an exclusive upper bound. For example, s_score 50 gives
            // Range(3, 30), so hp is 3 to 29, and s_score 12 gives 1 to 6 and raises saitei_kosu
            // to 3.
            if (score.s_score >= 0 && score.s_score < 1) {hp1 = 2;}
            else if (score.s_score >= 1 && score.s_score < 4){hp1 = UnityEngine.Random.Range(1, 3);}
            else if (score.s_score >= 4 && score.s_score < 9) { hp1 = UnityEngine.Random.Range(1, 5); }
            else if (score.s_score >= 9 && score.s_score < 14){hp1 = UnityEngine.Random.Range(1, 7);saitei_kosu = 3;}
            else if (score.s_score >= 14 && score.s_score < 19) { hp1 = UnityEngine.Random.Range(1, 10); }
            else if (score.s_score >= 19 && score.s_score < 24) { hp1 = UnityEngine.Random.Range(1, 15); }
            else if (score.s_score >= 24 && score.s_score < 29) { hp1 = UnityEngine.Random.Range(1, 20); }
            else if (score.s_score >= 29 && score.s_score < 34) {hp1 = UnityEngine.Random.Range(1, 25);saitei_kosu = 4;}
            else if (score.s_score >= 34 && score.s_score < 44) { hp1 = UnityEngine.Random.Range(2, 25); }
            else if (score.s_score >= 44 && score.s_score < 49) { hp1 = UnityEngine.Random.Range(3, 25); }
            else if (score.s_score >= 49 && score.s_score < 54) { hp1 = UnityEngine.Random.Range(3, 30); }
            else if (score.s_score >= 54 && score.s_score < 59) { hp1 = UnityEngine.Random.Range(4, 30); }
            else if (score.s_score >= 59 && score.s_score < 64) { hp1 = UnityEngine.Random.Range(5, 30); }
            else if (score.s_score >= 64 && score.s_score < 69) { hp1 = UnityEngine.Random.Range(6, 30); saitei_kosu = 5; }
            else if (score.s_score >= 69 && score.s_score < 74) { hp1 = UnityEngine.Random.Range(7, 40); }
            else if (score.s_score >= 74 && score.s_score < 79) { hp1 = UnityEngine.Random.Range(8, 40); }
            else if (score.s_score >= 79 && score.s_score < 84) { hp1 = UnityEngine.Random.Range(9, 40); }
            else if (score.s_score >= 84 && score.s_score < 89) { hp1 = UnityEngine.Random.Range(10, 45); }
            else if (score.s_score >= 89 && score.s_score < 94) { hp1 = UnityEngine.Random.Range(11, 45); }
            else if (score.s_score >= 94 && score.s_score < 99) { hp1 = UnityEngine.Random.Range(12, 45); }
            else if (score.s_score >= 99 && score.s_score < 104) { hp1 = UnityEngine.Random.Range(13, 50); saitei_kosu = 6; }
            else if (score.s_score >= 104 && score.s_score < 109) { hp1 = UnityEngine.Random.Range(14, 50); }
            else if (score.s_score >= 109 && score.s_score < 114) { hp1 = UnityEngine.Random.Range(15, 50); }
            else if (score.s_score >= 114 && score.s_score < 119) { hp1 = UnityEngine.Random.Range(17, 55); }
            else if (score.s_score >= 119 && score.s_score < 124) { hp1 = UnityEngine.Random.Range(19, 55); }
            else if (score.s_score >= 124 && score.s_score < 129) { hp1 = UnityEngine.Random.Range(21, 60); }
            else if (score.s_score >= 129 && score.s_score < 139) { hp1 = UnityEngine.Random.Range(25, 65); }
            else if (score.s_score >= 139 && score.s_score < 149) { hp1 = UnityEngine.Random.Range(30, 65); }
            else if (score.s_score >= 149) { hp1 = UnityEngine.Random.Range(35, 65); }


            // Only spots before the first successful roll of this wave take the ball path; later
            // spots go straight to the enemy branch below.
            if (!boll_umi)
            {
                // Once the counted balls reach pl.boll_limit, no roll is made and the spot gets an
                // enemy.
                if(serch_ball_s < pl.boll_limit){

                    if (neko_tuto_on)
                    {
                        // When neko_tuto equals 4, the roll is forced to 1, which falls inside 0
                        // to 10, and the tutorial ends. On other tutorial waves the value 100
                        // keeps the ball away.
                        if (neko_tuto == 4)
                        {
                            boll_kakuritu = 1;
                            neko_tuto_on = false;
                        }
                        else
                        {
                            boll_kakuritu = 100;
                        }
                    }
                    else
                    {
                        // Random.Range(0, 120) yields 0 to 119; 11 of those 120 values are 10 or
                        // less, so each spot has about a 9.2 percent chance.
                        boll_kakuritu = UnityEngine.Random.Range(0, 120);
                    }
                    if (boll_kakuritu >= 0 && boll_kakuritu <= 10)
                    {
                        // This is set before the count checks, so even if the ball is refused
                        // below and an enemy is made instead, no further roll happens in this
                        // wave.
                        boll_umi = true;
                        // The required score rises with the ball count. Counts 0 to 2 need
                        // nothing, 3 needs 5, 4 needs 10, and so on up to 19, which needs 100. A
                        // count of 20 or more never gets a ball here. For example, with 6 balls
                        // and a score of 18, the score is below 20, so the spot gets an enemy.
                        if (serch_ball_s == 0 || serch_ball_s == 1)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            // The ball takes spot i's position and is parented under o_ene_matome,
                            // the same as enemies.
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 2)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 3 && score.s_score >= 5)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 4 && score.s_score >= 10)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 5 && score.s_score >= 15)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 6 && score.s_score >= 20)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 7 && score.s_score >= 25)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 8 && score.s_score >= 30)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 9 && score.s_score >= 35)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 10 && score.s_score >= 40)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 11 && score.s_score >= 50)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 12 && score.s_score >= 60)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 13 && score.s_score >= 60)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 14 && score.s_score >= 65)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 15 && score.s_score >= 70)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 16 && score.s_score >= 75)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 17 && score.s_score >= 80)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 18 && score.s_score >= 90)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else if (serch_ball_s == 19 && score.s_score >= 100)
                        {
                            ene1_i = (GameObject)Instantiate(ene_ball);
                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                        }
                        else
                        {
                            // The ball was refused by the count and score checks, so the spot
                            // falls back to the same hp tier chain as the other paths. For
                            // example, hp 12 gives ene3.
                            if (hp1 >= 1 && hp1 < 3)
                            {
                                ene1_i = (GameObject)Instantiate(ene1);
                            }
                            else if (hp1 >= 3 && hp1 < 10)
                            {
                                ene1_i = (GameObject)Instantiate(ene2);
                            }
                            else if (hp1 >= 10 && hp1 < 15)
                            {
                                ene1_i = (GameObject)Instantiate(ene3);
                            }
                            else if (hp1 >= 15 && hp1 < 20)
                            {
                                ene1_i = (GameObject)Instantiate(ene4);
                            }
                            else if (hp1 >= 20 && hp1 < 25)
                            {
                                ene1_i = (GameObject)Instantiate(ene5);
                            }
                            else if (hp1 >= 25 && hp1 < 30)
                            {
                                ene1_i = (GameObject)Instantiate(ene6);
                            }
                            else if (hp1 >= 30 && hp1 < 35)
                            {
                                ene1_i = (GameObject)Instantiate(ene7);
                            }
                            else if (hp1 >= 35 && hp1 < 40)
                            {
                                ene1_i = (GameObject)Instantiate(ene8);
                            }
                            else if (hp1 >= 40) { ene1_i = (GameObject)Instantiate(ene9); }

                            // The bands cover every hp from 1 up, so ene1_i is null only for an hp
                            // below 1, and then this spot is left empty.
                            if (ene1_i == null)
                            {
                                continue;
                            }

                            ene1_i.transform.position = aList[i].transform.position;
                            ene1_i.transform.parent = o_ene_matome.transform;
                            // Each of ene1 to ene9 must carry an ene component; the rolled hp1
                            // replaces whatever hp the prefab held.
                            ene ene_Hp = ene1_i.GetComponent<ene>();
                            ene_Hp.hp = hp1;
                            // Called once for each enemy spawned, never for a ball.
                            ene_matome.gold_k();
                            continue;   
                        }
                    }
                    else
                    {
                        // The roll missed, so this spot gets an ordinary enemy whose tier follows
                        // from hp1.
                        if (hp1 >= 1 && hp1 < 3)
                        {
                            ene1_i = (GameObject)Instantiate(ene1);
                        }
                        else if (hp1 >= 3 && hp1 < 10)
                        {
                            ene1_i = (GameObject)Instantiate(ene2);
                        }
                        else if (hp1 >= 10 && hp1 < 15)
                        {
                            ene1_i = (GameObject)Instantiate(ene3);
                        }
                        else if (hp1 >= 15 && hp1 < 20)
                        {
                            ene1_i = (GameObject)Instantiate(ene4);
                        }
                        else if (hp1 >= 20 && hp1 < 25)
                        {
                            ene1_i = (GameObject)Instantiate(ene5);
                        }
                        else if (hp1 >= 25 && hp1 < 30)
                        {
                            ene1_i = (GameObject)Instantiate(ene6);
                        }
                        else if (hp1 >= 30 && hp1 < 35)
                        {
                            ene1_i = (GameObject)Instantiate(ene7);
                        }
                        else if (hp1 >= 35 && hp1 < 40)
                        {
                            ene1_i = (GameObject)Instantiate(ene8);
                        }
                        else if (hp1 >= 40) { ene1_i = (GameObject)Instantiate(ene9); }

                        if (ene1_i == null)
                        {
                            continue;
                        }

                        ene1_i.transform.position = aList[i].transform.position;
                        ene1_i.transform.parent = o_ene_matome.transform;
                        ene ene_Hp = ene1_i.GetComponent<ene>();
                        ene_Hp.hp = hp1;
                        ene_matome.gold_k();
                        continue;
                    }
                }
                else
                {
                    // The ball cap was reached, so no roll is made and the spot gets an enemy.
                    if (hp1 >= 1 && hp1 < 3)
                    {
                        ene1_i = (GameObject)Instantiate(ene1);
                    }
                    else if (hp1 >= 3 && hp1 < 10)
                    {
                        ene1_i = (GameObject)Instantiate(ene2);
                    }
                    else if (hp1 >= 10 && hp1 < 15)
                    {
                        ene1_i = (GameObject)Instantiate(ene3);
                    }
                    else if (hp1 >= 15 && hp1 < 20)
                    {
                        ene1_i = (GameObject)Instantiate(ene4);
                    }
                    else if (hp1 >= 20 && hp1 < 25)
                    {
                        ene1_i = (GameObject)Instantiate(ene5);
                    }
                    else if (hp1 >= 25 && hp1 < 30)
                    {
                        ene1_i = (GameObject)Instantiate(ene6);
                    }
                    else if (hp1 >= 30 && hp1 < 35)
                    {
                        ene1_i = (GameObject)Instantiate(ene7);
                    }
                    else if (hp1 >= 35 && hp1 < 40)
                    {
                        ene1_i = (GameObject)Instantiate(ene8);
                    }
                    else if (hp1 >= 40) { ene1_i = (GameObject)Instantiate(ene9); }

                    if (ene1_i == null)
                    {
                        continue;
                    }

                    ene1_i.transform.position = aList[i].transform.position;
                    ene1_i.transform.parent = o_ene_matome.transform;
                    ene ene_Hp = ene1_i.GetComponent<ene>();
                    ene_Hp.hp = hp1;
                    ene_matome.gold_k();
                    continue;
                }
            }
            else
            {
                // A roll already succeeded earlier in this wave, so the remaining spots get
                // enemies only.
                if (hp1 >= 1 && hp1 < 3)
                {
                    ene1_i = (GameObject)Instantiate(ene1);
                }
                else if (hp1 >= 3 && hp1 < 10)
                {
                    ene1_i = (GameObject)Instantiate(ene2);
                }
                else if (hp1 >= 10 && hp1 < 15)
                {
                    ene1_i = (GameObject)Instantiate(ene3);
                }
                else if (hp1 >= 15 && hp1 < 20)
                {
                    ene1_i = (GameObject)Instantiate(ene4);
                }
                else if (hp1 >= 20 && hp1 < 25)
                {
                    ene1_i = (GameObject)Instantiate(ene5);
                }
                else if (hp1 >= 25 && hp1 < 30)
                {
                    ene1_i = (GameObject)Instantiate(ene6);
                }
                else if (hp1 >= 30 && hp1 < 35)
                {
                    ene1_i = (GameObject)Instantiate(ene7);
                }
                else if (hp1 >= 35 && hp1 < 40)
                {
                    ene1_i = (GameObject)Instantiate(ene8);
                }
                else if (hp1 >= 40) { ene1_i = (GameObject)Instantiate(ene9); }

                if (ene1_i == null)
                {
                    continue;
                }

                ene1_i.transform.position = aList[i].transform.position;
                ene1_i.transform.parent = o_ene_matome.transform;
                ene ene_Hp = ene1_i.GetComponent<ene>();
                ene_Hp.hp = hp1;
                ene_matome.gold_k();
                continue;
            }
            
        }
        // Cleared after the loop so the next wave can roll for a ball again.
        boll_umi = false;
        #endregion
    }
    
    //新規発射
    public void shingun()
    {
        // Reshuffling on every call changes which spots are filled; with ninzu 3, only the first
        // three spots after the shuffle receive objects.
        nextichi = Fisher_Yates_CardDeck_Shuffle(nextichi);
        umidashi(nextichi);
        // Runs after umidashi, so the objects just spawned are already children of o_ene_matome
        // when it is called.
        ene_matome.shin_meirei();
    }

    #region シャッフル
    //シャッフル
    public static List<GameObject> Fisher_Yates_CardDeck_Shuffle(List<GameObject> aList)
    {
        // Creates a new generator on each call, separate from UnityEngine.Random, which is used
        // for the rolls.
        System.Random rng = new System.Random();

        // For an empty list the loop does not run, and the list is returned unchanged.
        int n = aList.Count;

        for(int i = 0; i < n; i++)
        {
            // NextDouble lies in [0, 1), so j ranges from i to n minus 1. For example, with n 7
            // and i 5, the product with 2 truncates to 0 or 1, giving j 5 or 6. When j equals i,
            // the swap leaves the element in place.
            int j = i + (int)(rng.NextDouble() * (n - i));
            GameObject temp = aList[j];
            aList[j] = aList[i];
            aList[i] = temp;                   
        }
        // The caller's list itself has been reordered; returning it only allows the assignment
        // form used by Start and shingun.
        return aList;
    }
    #endregion

    // Update is called once per frame
    void Update () {

    }
}
