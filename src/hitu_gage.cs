/*
 * Drives a special-move gauge: gage_up fills this object's UISprite by a step that shrinks as
 * pl.boll_kosu grows, and at 1 it sets sp_on and shows the ready effects. Start reads score.soubi1
 * to soubi3 and, for each of three slots, shows either an empty frame or one of ten objects,
 * caching the shown object and its hitu component. A click that passes the ready test sets pl.hitu
 * and gage_on and shows the icons. A later failing click goes through hanashita, which clears
 * pl.hitu at once if the press fell inside the 0.1 s tap window opened in Update, or otherwise 0.1
 * s later. modoshi empties the gauge again, and tuto fills it in one step.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic; 
public class hitu_gage : MonoBehaviour
{

	/// <summary>
	/// The sprite on this object; its fillAmount is kept equal to sp_gage, so the visible fill
	/// tracks the stored value.
	/// </summary>
	private UISprite sliderCtrl;

    /// <summary>
    /// Gauge value. gage_up adds steps until it reaches 1, and the last step is not clamped, so the
    /// value can end slightly above 1: for example 0.95 + 0.1 = 1.05.
    /// </summary>
    public float sp_gage;

    public UISprite sprite;
    public UISprite sprite2;

    public GameObject hitu_s;

    public GameObject hitu_eff;
    public GameObject hitu_eff2;
    public GameObject hitu_eff3;


    private bool cahara_f;

    public GameObject razer_kan;
    GameObject razer_kan_i;

    public GameObject razer_hatu;
    GameObject razer_hatu_i;

    bool tame_kan;

    public int tuto_tame_f;

    public GameObject icon_all;

    public GameObject sh1_1;
    public GameObject sh1_2;
    public GameObject sh1_3;
    public GameObject sh1_4;
    public GameObject sh1_5;
    public GameObject sh1_6;
    public GameObject sh1_7;
    public GameObject sh1_8;
    public GameObject sh1_9;
    public GameObject sh1_10;

    public GameObject sh2_1;
    public GameObject sh2_2;
    public GameObject sh2_3;
    public GameObject sh2_4;
    public GameObject sh2_5;
    public GameObject sh2_6;
    public GameObject sh2_7;
    public GameObject sh2_8;
    public GameObject sh2_9;
    public GameObject sh2_10;

    public GameObject sh3_1;
    public GameObject sh3_2;
    public GameObject sh3_3;
    public GameObject sh3_4;
    public GameObject sh3_5;
    public GameObject sh3_6;
    public GameObject sh3_7;
    public GameObject sh3_8;
    public GameObject sh3_9;
    public GameObject sh3_10;

    public GameObject sr1;
    public GameObject sr2;
    public GameObject sr3;


    /// <summary>
    /// Set once the gauge is full, by gage_up or tuto, and cleared by modoshi. OnClick requires it
    /// in every branch of its test.
    /// </summary>
    public bool sp_on;

    public pl pl;

    public hitu sh1_hitu;
    public hitu sh2_hitu;
    public hitu sh3_hitu;

    /// <summary>
    /// True from a successful OnClick until tuch_out, tuch_out2 or tuch_out3 clears it. Update only
    /// opens the tap window while it is set.
    /// </summary>
    public bool gage_on;

    public bool hatudou;

    /// <summary>
    /// Open for 0.1 s after a press seen in Update. hanashita reads it to choose between ending at
    /// once and ending after a delay.
    /// </summary>
    public bool tap;

    score_t score;

    public GameObject bh_se;
    GameObject se_i;

    /// <summary>
    /// The object currently shown in each slot, set by Start or sou_on_of and handed to ani1 to
    /// ani3 when the gauge is used.
    /// </summary>
    GameObject waku1;
    GameObject waku2;
    GameObject waku3;

    public bool game_tyu;

    /// <summary>
    /// Set by a successful OnClick and cleared by hanashita. While it is set, a second click fails
    /// the ready test and ends the activation instead of starting it again.
    /// </summary>
    public bool ones;

    // Use this for initialization
    void Start()
    {
        // score_t is found by object name, so an active object named score must exist when Start
        // runs. Its soubi1 to soubi3 values pick each slot's contents below.
        score = GameObject.Find("score").GetComponent<score_t>();

        sliderCtrl = this.transform.GetComponent<UISprite>();

        // The visible gauge starts empty, but sp_gage itself keeps whatever value it was given
        // before Start.
        sliderCtrl.fillAmount = 0;

        // For each slot, 0 shows the empty frame sr and hides all ten choices, and 1 to 10 show
        // only the matching choice. Any other value matches no branch, so that slot's objects keep
        // their scene state and its waku and hitu references stay as they were.
        if (score.soubi1 == 0)
        {
            sr1.SetActive(true);
            sh1_hitu = sr1.GetComponent<hitu>();
            sh1_1.SetActive(false);
            sh1_2.SetActive(false);
            sh1_3.SetActive(false);
            sh1_4.SetActive(false);
            sh1_5.SetActive(false);
            sh1_6.SetActive(false);
            sh1_7.SetActive(false);
            sh1_8.SetActive(false);
            sh1_9.SetActive(false);
            sh1_10.SetActive(false);
            waku1 = sr1;
        }
        else if (score.soubi1 == 1)
        {
            sou_on_of(sh1_1, sh1_2, sh1_3, sh1_4, sh1_5, sh1_6, sh1_7, sh1_8, sh1_9, sh1_10,1);
        }
        else if (score.soubi1 == 2)
        {
            // The chosen object is passed first, and the object it displaces takes its place. With
            // soubi1 == 2, sh1_2 is enabled and sh1_1 moves to the second position, where it is
            // disabled along with the rest.
            sou_on_of(sh1_2, sh1_1, sh1_3, sh1_4, sh1_5, sh1_6, sh1_7, sh1_8, sh1_9, sh1_10,1);
        }
        else if (score.soubi1 == 3)
        {
            sou_on_of(sh1_3, sh1_2, sh1_1, sh1_4, sh1_5, sh1_6, sh1_7, sh1_8, sh1_9, sh1_10,1);
        }
        else if (score.soubi1 == 4)
        {
            sou_on_of(sh1_4, sh1_2, sh1_3, sh1_1, sh1_5, sh1_6, sh1_7, sh1_8, sh1_9, sh1_10,1);
        }
        else if (score.soubi1 == 5)
        {
            sou_on_of(sh1_5, sh1_2, sh1_3, sh1_4, sh1_1, sh1_6, sh1_7, sh1_8, sh1_9, sh1_10,1);
        }
        else if (score.soubi1 == 6)
        {
            sou_on_of(sh1_6, sh1_2, sh1_3, sh1_4, sh1_5, sh1_1, sh1_7, sh1_8, sh1_9, sh1_10,1);
        }
        else if (score.soubi1 == 7)
        {
            sou_on_of(sh1_7, sh1_2, sh1_3, sh1_4, sh1_5, sh1_6, sh1_1, sh1_8, sh1_9, sh1_10,1);
        }
        else if (score.soubi1 == 8)
        {
            sou_on_of(sh1_8, sh1_2, sh1_3, sh1_4, sh1_5, sh1_6, sh1_7, sh1_1, sh1_9, sh1_10,1);
        }
        else if (score.soubi1 == 9)
        {
            sou_on_of(sh1_9, sh1_2, sh1_3, sh1_4, sh1_5, sh1_6, sh1_7, sh1_8, sh1_1, sh1_10,1);
        }
        else if (score.soubi1 == 10)
        {
            sou_on_of(sh1_10, sh1_2, sh1_3, sh1_4, sh1_5, sh1_6, sh1_7, sh1_8, sh1_9, sh1_1,1);
        }

        if (score.soubi2 == 0)
        {
            sr2.SetActive(true);
            sh2_hitu = sr2.GetComponent<hitu>();
            sh2_1.SetActive(false);
            sh2_2.SetActive(false);
            sh2_3.SetActive(false);
            sh2_4.SetActive(false);
            sh2_5.SetActive(false);
            sh2_6.SetActive(false);
            sh2_7.SetActive(false);
            sh2_8.SetActive(false);
            sh2_9.SetActive(false);
            sh2_10.SetActive(false);
            waku2 = sr2;
        }
        else if (score.soubi2 == 1)
        {
            sr2.SetActive(false);
            sou_on_of(sh2_1, sh2_2, sh2_3, sh2_4, sh2_5, sh2_6, sh2_7, sh2_8, sh2_9, sh2_10, 2);
        }
        else if (score.soubi2 == 2)
        {
            sr2.SetActive(false);
            sou_on_of(sh2_2, sh2_1, sh2_3, sh2_4, sh2_5, sh2_6, sh2_7, sh2_8, sh2_9, sh2_10, 2);
        }
        else if (score.soubi2 == 3)
        {
            sr2.SetActive(false);
            sou_on_of(sh2_3, sh2_2, sh2_1, sh2_4, sh2_5, sh2_6, sh2_7, sh2_8, sh2_9, sh2_10, 2);
        }
        else if (score.soubi2 == 4)
        {
            sr2.SetActive(false);
            sou_on_of(sh2_4, sh2_2, sh2_3, sh2_1, sh2_5, sh2_6, sh2_7, sh2_8, sh2_9, sh2_10, 2);
        }
        else if (score.soubi2 == 5)
        {
            sr2.SetActive(false);
            sou_on_of(sh2_5, sh2_2, sh2_3, sh2_4, sh2_1, sh2_6, sh2_7, sh2_8, sh2_9, sh2_10, 2);
        }
        else if (score.soubi2 == 6)
        {
            sr2.SetActive(false);
            sou_on_of(sh2_6, sh2_2, sh2_3, sh2_4, sh2_5, sh2_1, sh2_7, sh2_8, sh2_9, sh2_10, 2);
        }
        else if (score.soubi2 == 7)
        {
            sr2.SetActive(false);
            sou_on_of(sh2_7, sh2_2, sh2_3, sh2_4, sh2_5, sh2_6, sh2_1, sh2_8, sh2_9, sh2_10, 2);
        }
        else if (score.soubi2 == 8)
        {
            sr2.SetActive(false);
            sou_on_of(sh2_8, sh2_2, sh2_3, sh2_4, sh2_5, sh2_6, sh2_7, sh2_1, sh2_9, sh2_10, 2);
        }
        else if (score.soubi2 == 9)
        {
            sr2.SetActive(false);
            sou_on_of(sh2_9, sh2_2, sh2_3, sh2_4, sh2_5, sh2_6, sh2_7, sh2_8, sh2_1, sh2_10, 2);
        }
        else if (score.soubi2 == 10)
        {
            sr2.SetActive(false);
            sou_on_of(sh2_10, sh2_2, sh2_3, sh2_4, sh2_5, sh2_6, sh2_7, sh2_8, sh2_9, sh2_1, 2);
        }

        if (score.soubi3 == 0)
        {
            sr3.SetActive(true);
            sh3_hitu = sr3.GetComponent<hitu>();
            sh3_1.SetActive(false);
            sh3_2.SetActive(false);
            sh3_3.SetActive(false);
            sh3_4.SetActive(false);
            sh3_5.SetActive(false);
            sh3_6.SetActive(false);
            sh3_7.SetActive(false);
            sh3_8.SetActive(false);
            sh3_9.SetActive(false);
            sh3_10.SetActive(false);
            waku3 = sr3;
        }
        else if (score.soubi3 == 1)
        {
            sr3.SetActive(false);
            sou_on_of(sh3_1, sh3_2, sh3_3, sh3_4, sh3_5, sh3_6, sh3_7, sh3_8, sh3_9, sh3_10, 3);

        }
        else if (score.soubi3 == 2)
        {
            sr3.SetActive(false);
            sou_on_of(sh3_2, sh3_1, sh3_3, sh3_4, sh3_5, sh3_6, sh3_7, sh3_8, sh3_9, sh3_10, 3);
        }
        else if (score.soubi3 == 3)
        {
            sr3.SetActive(false);
            sou_on_of(sh3_3, sh3_2, sh3_1, sh3_4, sh3_5, sh3_6, sh3_7, sh3_8, sh3_9, sh3_10, 3);

        }
        else if (score.soubi3 == 4)
        {
            sr3.SetActive(false);
            sou_on_of(sh3_4, sh3_2, sh3_3, sh3_1, sh3_5, sh3_6, sh3_7, sh3_8, sh3_9, sh3_10, 3);
        }
        else if (score.soubi3 == 5)
        {
            sr3.SetActive(false);
            sou_on_of(sh3_5, sh3_2, sh3_3, sh3_4, sh3_1, sh3_6, sh3_7, sh3_8, sh3_9, sh3_10, 3);
        }
        else if (score.soubi3 == 6)
        {
            sr3.SetActive(false);
            sou_on_of(sh3_6, sh3_2, sh3_3, sh3_4, sh3_5, sh3_1, sh3_7, sh3_8, sh3_9, sh3_10, 3);
        }
        else if (score.soubi3 == 7)
        {
            sr3.SetActive(false);
            sou_on_of(sh3_7, sh3_2, sh3_3, sh3_4, sh3_5, sh3_6, sh3_1, sh3_8, sh3_9, sh3_10, 3);

        }
        else if (score.soubi3 == 8)
        {
            sr3.SetActive(false);
            sou_on_of(sh3_8, sh3_2, sh3_3, sh3_4, sh3_5, sh3_6, sh3_7, sh3_1, sh3_9, sh3_10, 3);

        }
        else if (score.soubi3 == 9)
        {
            sr3.SetActive(false);
            sou_on_of(sh3_9, sh3_2, sh3_3, sh3_4, sh3_5, sh3_6, sh3_7, sh3_8, sh3_1, sh3_10, 3);

        }
        else if (score.soubi3 == 10)
        {
            sr3.SetActive(false);
            sou_on_of(sh3_10, sh3_2, sh3_3, sh3_4, sh3_5, sh3_6, sh3_7, sh3_8, sh3_9, sh3_1, 3);
        }
    }

    /// <summary>
    /// Enables o1 and disables o2 to o10, then records o1 as the shown object of slot s and caches
    /// its hitu component. For s other than 1, 2 or 3, only the enabling and disabling happen.
    /// </summary>
    void sou_on_of(GameObject o1, GameObject o2, GameObject o3, GameObject o4, GameObject o5, GameObject o6, GameObject o7, GameObject o8, GameObject o9, GameObject o10,int s)
    {
        o1.SetActive(true);
        o2.SetActive(false);
        o3.SetActive(false);
        o4.SetActive(false);
        o5.SetActive(false);
        o6.SetActive(false);
        o7.SetActive(false);
        o8.SetActive(false);
        o9.SetActive(false);
        o10.SetActive(false);

        if (s == 1)
        {
            // Slot 1 hides its empty-slot frame here, where slots 2 and 3 do it before the call.
            sr1.SetActive(false);
            waku1 = o1;
            sh1_hitu = o1.GetComponent<hitu>();
        }
        else if (s == 2)
        {
            waku2 = o1;
            sh2_hitu = o1.GetComponent<hitu>();
        }
        else if (s == 3)
        {
            waku3 = o1;
            sh3_hitu = o1.GetComponent<hitu>();
        }
    }

    IEnumerator ani1(GameObject o1)
    {
        yield return new WaitForSeconds(0.2f);
    }

    IEnumerator ani2(GameObject o1)
    {
        yield return new WaitForSeconds(0.2f);
    }

    IEnumerator ani3(GameObject o1)
    {
        yield return new WaitForSeconds(0.2f);
    }


    public void modoshi()
    {
        // Returns the gauge to empty: fill and value go to zero, the ready effects and icons are
        // hidden, and sp_on is cleared, so OnClick rejects presses until the gauge fills again.
        sliderCtrl.fillAmount = 0;
        hitu_s.SetActive(false);

        hitu_eff.SetActive(false);
        hitu_eff2.SetActive(false);
        hitu_eff3.SetActive(false);

        icon_del();

        sp_gage = 0;
        sp_on = false;

        

        // Only one of the two sprites is faded, chosen by system language: sprite2 outside
        // Japanese, sprite in Japanese. The other sprite keeps its colour.
        if (Application.systemLanguage.ToString() != "Japanese")
        {
            sprite2.color = new Color(255, 255, 255, 0);
        }
        else
        {
            sprite.color = new Color(255, 255, 255, 0);
        }
    }

    void icon_del()
    {
        icon_all.SetActive(false);
    }

    void ClickOff()
    {
        tap = false;
    }

    void Update()
    {
        // A press while gage_on is set and game_tyu is clear opens a 0.1 s tap window. The pending
        // ClickOff is cancelled first, so a repeated press gets the full 0.1 s rather than being
        // cut short by the earlier timer.
        if (Input.GetKeyDown(KeyCode.Mouse0) && gage_on && !game_tyu)
        {
            tap = true;
            CancelInvoke("ClickOff");
            Invoke("ClickOff", 0.1f);
        }
        else if (Input.GetKeyUp(KeyCode.Mouse0) && gage_on && !game_tyu)
        {
        }
    }

    /// <summary>
    /// If tap is still open, meaning a press came within the last 0.1 s, pl.hitu is cleared and the
    /// icons are hidden immediately, and gage_on is left as it was. Otherwise tuch_out runs 0.1 s
    /// later and also clears gage_on.
    /// </summary>
    public void hanashita()
    {
        ones = false;


        if (tap)
        {
            tap = false;
            pl.hitu = false;
            icon_del();
        }
        else
        {
            // Cancelling first keeps repeated calls from stacking several tuch_out runs, so only
            // the timer from the last call survives.
            CancelInvoke("tuch_out");
            Invoke("tuch_out", 0.1f);
        }


    }

    void tuch_out()
    {
        icon_del();
        pl.hitu = false;
        gage_on = false;
    }

    /// <summary>
    /// Hides the icons and clears gage_on at once, but pl.hitu stays set for another 0.5 s until
    /// tuch_out3 clears it.
    /// </summary>
    public void tuch_out2()
    {
        icon_del();
        gage_on = false;
        Invoke("tuch_out3", 0.5f);
    }

    void tuch_out3()
    {
        gage_on = false;
        pl.hitu = false;
    }

    void hitu_f()
    {
        pl.hitu = false;
    }

    /// <summary>
    /// Adds one step per call, and the step shrinks as pl.boll_kosu grows. With 1 ball the step is
    /// 0.1, so about ten calls fill the gauge; with 20 balls it is 0.008, which needs about 125
    /// calls. A count outside 1 to 20 adds nothing, but the fill and colour are still refreshed.
    /// </summary>
    public void gage_up()
    {
        if (sp_gage < 1)
        {

            if (pl.boll_kosu == 1)
            {
                sp_gage = sp_gage + 0.1f;
            }
            else if (pl.boll_kosu == 2)
            {
                sp_gage = sp_gage + 0.05f;
            }
            else if (pl.boll_kosu == 3)
            {
                sp_gage = sp_gage + 0.04f;
            }
            else if (pl.boll_kosu == 4)
            {
                sp_gage = sp_gage + 0.035f;
            }
            else if (pl.boll_kosu == 5)
            {
                sp_gage = sp_gage + 0.03f;
            }
            else if (pl.boll_kosu == 6)
            {
                sp_gage = sp_gage + 0.025f;
            }
            else if (pl.boll_kosu == 7)
            {
                sp_gage = sp_gage + 0.02f;
            }
            else if (pl.boll_kosu == 8)
            {
                sp_gage = sp_gage + 0.02f;
            }
            else if (pl.boll_kosu == 9)
            {
                sp_gage = sp_gage + 0.02f;
            }
            else if (pl.boll_kosu == 10)
            {
                sp_gage = sp_gage + 0.019f;
            }
            else if (pl.boll_kosu == 11)
            {
                sp_gage = sp_gage + 0.018f;
            }
            else if (pl.boll_kosu == 12)
            {
                sp_gage = sp_gage + 0.017f;
            }
            else if (pl.boll_kosu == 13)
            {
                sp_gage = sp_gage + 0.019f;
            }
            else if (pl.boll_kosu == 14)
            {
                sp_gage = sp_gage + 0.018f;
            }
            else if (pl.boll_kosu == 15)
            {
                sp_gage = sp_gage + 0.014f;
            }
            else if (pl.boll_kosu == 16)
            {
                sp_gage = sp_gage + 0.013f;
            }
            else if (pl.boll_kosu == 17)
            {
                sp_gage = sp_gage + 0.012f;
            }
            else if (pl.boll_kosu == 18)
            {
                sp_gage = sp_gage + 0.01f;
            }
            else if (pl.boll_kosu == 19)
            {
                sp_gage = sp_gage + 0.009f;
            }
            else if (pl.boll_kosu == 20)
            {
                sp_gage = sp_gage + 0.008f;
            }

            sliderCtrl.fillAmount = sp_gage;

            // The sprite's alpha follows sp_gage, so the language-specific sprite fades in as the
            // gauge fills.
            if (Application.systemLanguage.ToString() != "Japanese")
            {
                sprite2.color = new Color(255, 255, 255, sp_gage);
            }
            else
            {
                sprite.color = new Color(255, 255, 255, sp_gage);
            }

        }

        // Once the gauge is full, later calls skip the adding block, so the value stops growing,
        // but the ready effects are switched on again on every call.
        if (sp_gage >= 1)
        {
            sp_on = true;
            hitu_s.SetActive(true);

            hitu_eff.SetActive(true);
            hitu_eff2.SetActive(true);
            hitu_eff3.SetActive(true);
        }
    }

    void OnClick()
    {
            // && binds tighter than ||, so this is three alternatives, each needing sp_on,
            // !hatudou, !game_tyu and !ones. The first also needs pl.pose to be false; the other
            // two accept tutorial steps 3 and 4 of score.n_ball_tuto whatever pl.pose is.
            if (sp_on && !hatudou && !pl.pose && !game_tyu && !ones || sp_on && !hatudou && score.n_ball_tuto == 3 && !game_tyu && !ones || sp_on && !hatudou && score.n_ball_tuto == 4 && !game_tyu && !ones)
            {
            // Spawns the bh_se prefab, sets pl.hitu and gage_on, and sets ones so the next click
            // goes to hanashita. sp_on and the gauge value are left unchanged; only modoshi
            // empties them.
            se_i = (GameObject)Instantiate(bh_se);
            pl.hitu = true;
            gage_on = true;

            ones = true;
            {
                    // On the first use at tutorial step 3, the step advances to 4 and the object
                    // named han_nt3 is found by name and hidden.
                    if (score.n_ball_tuto == 3)
                    {
                        score.n_ball_tuto = 4;
                        GameObject t = GameObject.Find("han_nt3");
                        t.SetActive(false);
                    }

                icon_all.SetActive(true);

                StartCoroutine(ani1(waku1));
                StartCoroutine(ani2(waku2));
                StartCoroutine(ani3(waku3));
            }
        }
            else
            {
                // Any click that fails the test, including a second click while ones is set, ends
                // the activation through hanashita.
                hanashita();
            }
    }

    /// <summary>
    /// Fills the gauge in one step, setting value, fill, colour, sp_on and the ready effects as a
    /// full gage_up would, without depending on pl.boll_kosu.
    /// </summary>
    public void tuto()
    {
        sp_gage = 1;

        if (Application.systemLanguage.ToString() != "Japanese")
        {
            sprite2.color = new Color(255, 255, 255, sp_gage);
        }
        else
        {
            sprite.color = new Color(255, 255, 255, sp_gage);
        }

        sliderCtrl.fillAmount = sp_gage;
        sp_on = true;

        hitu_s.SetActive(true);

        hitu_eff.SetActive(true);
        hitu_eff2.SetActive(true);
        hitu_eff3.SetActive(true);
    }

}
