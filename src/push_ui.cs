/*
 * Click handler for menu buttons that acts according to its own GameObject name: it moves between
 * scenes, opens external pages, shows ads, opens or closes the name window rank_w, and submits the
 * player's best score. State lives on the shared score_t found on the object named score: n_f is 1
 * while the name window is open and blocks most buttons, rock_b locks the game-flow buttons, and
 * faze and retun_t record where later screens lead. kousin writes the best score into the player's
 * online Score row and then opens the ranking scene.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class push_ui : MonoBehaviour
{

    /// <summary>
    /// Shared game state looked up in Start; each branch of OnClick reads or writes it.
    /// </summary>
    score_t     score;
    /// <summary>
    /// Name-entry window; shown when the player has no saved name, hidden by ok_play after its
    /// close animation or at once by ok_poi.
    /// </summary>
    public GameObject rank_w;

    /// <summary>
    /// Row counter advanced by the kousin callback for each result row.
    /// </summary>
    int jyuni;


    /// <summary>
    /// Click-sound prefab; open_s spawns a fresh copy of it on each call.
    /// </summary>
    public GameObject open_se;
    GameObject se_i;

    private RankingUtility RankingUtility;

    /// <summary>
    /// Ad helper taken from the score object; the start branch uses it to request and show a
    /// banner.
    /// </summary>
    private GoogleMobileAdsDemoScript GoogleMobileAdsDemoScript;

    /// <summary>
    /// Placement helper on the object named PlacementExample; only the p_games button uses it.
    /// </summary>
    private PlacementExample PlacementExample;


    /// <summary>
    /// GameObject.Find returns null when no object has the name, so this Start needs objects named
    /// score and PlacementExample in the scene.
    /// </summary>
    void Start()
    {
        score = GameObject.Find("score").GetComponent<score_t>();

        this.RankingUtility = GetComponent<RankingUtility> ();

        this.GoogleMobileAdsDemoScript = GameObject.Find("score").GetComponent<GoogleMobileAdsDemoScript>();

        this.PlacementExample = GameObject.Find ("PlacementExample").GetComponent<PlacementExample> ();
    }


    void open_s()
    {
        se_i = Instantiate(open_se);
    }


    /// <summary>
    /// Dispatches on transform.name, so one component serves many buttons; the first matching
    /// branch wins and an unknown name does nothing. Most branches need n_f == 0 and so are inert
    /// while the name window is open; ok_play, ok_poi, shop_b, help_b, youhei and sp_waza skip that
    /// check.
    /// </summary>
    void OnClick()
    {

        if (transform.name == "start" && score.n_f == 0 && score.rock_b == false) {
            open_s ();
            score.faze = 0;
            score.model_count_b = 0;

            // saisyo == 0 sends the player into a novel script instead of the game; which script
            // runs depends on whether the device language is Japanese.
            if (score.saisyo == 0) {
                // Compares the SystemLanguage enum name, so every language other than Japanese
                // takes the scene0e script.
                if ("Japanese"!=Application.systemLanguage.ToString()) {
                    Novel.NovelSingleton.StatusManager.callJoker ("tall/scene0e", "");
                } else {
                    Novel.NovelSingleton.StatusManager.callJoker ("tall/scene0", "");
                }
            } else {    
                // baner_f == 1 requests and shows a banner once; clearing it first keeps later
                // starts from requesting again until something sets it back to 1.
                if (score.baner_f == 1) {
                    score.baner_f = 0;
                    this.GoogleMobileAdsDemoScript.RequestBanner ();
                    this.GoogleMobileAdsDemoScript.bannerView.Show ();
                }
                // The target scene name is stored under LoadingSceneName before the intermediate
                // load scene is opened, so the key must be set first.
                PlayerPrefs.SetString ("LoadingSceneName", "main");
                Application.LoadLevel ("load");
            }

        } else if (transform.name == "n_ball_b" && score.n_f == 0 && score.rock_b == false) {
            
            // Same loading-scene route as start, targeting n_ball without the click sound or the
            // novel check.
            score.faze = 0;
            PlayerPrefs.SetString("LoadingSceneName", "n_ball");
            Application.LoadLevel("load");

        } else if (transform.name == "o_games" && score.n_f == 0) {
            open_s();

            score.tap_action = true;
            score.koukoku = true;
            // Resets applovin_kaisu to zero together with showing the interstitial.
            score.applovin_kaisu = 0;
            AppLovin.ShowInterstitial();

        } else if (transform.name == "p_games" && score.n_f == 0) {
            open_s();

            score.tap_action = true;
            score.koukoku = true;

            PlacementExample.oshow_direct();

        } else if (transform.name == "mirinix" && score.n_f == 0) {
            open_s();

            // This and the link buttons below set koukoku before handing off to an external page
            // with Application.OpenURL.
            score.koukoku = true;
            Application.OpenURL("http://studio.example");
        } else if (transform.name == "gakuen" && score.n_f == 0) {
            
            score.koukoku = true;
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jellyfish");

        } else if (transform.name == "ganso" && score.n_f == 0) {

            score.koukoku = true;
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.babaa");

        } else if (transform.name == "musou" && score.n_f == 0) {

            score.koukoku = true;
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.babamusou");

        } else if (transform.name == "okusuri" && score.n_f == 0) {

            score.koukoku = true;
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.okusuri");

        } else if (transform.name == "s_musou" && score.n_f == 0) {

            score.koukoku = true;
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.homecooking&hl=ja");

        } else if (transform.name == "kingyo" && score.n_f == 0) {

            score.koukoku = true;
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.goldc");

        } else if (transform.name == "retun" && score.n_f == 0) {
            
            // retun goes where retun_t points: 0 returns to main through the load scene, 1 clears
            // the flag and fades to help. ranking leaves retun_t at 0 and ranking2 at 1.
            open_s();

            score.faze = 0;
            
            if (score.retun_t == 0) {
                PlayerPrefs.SetString("LoadingSceneName", "main");
                Application.LoadLevel("load");
            } else if (score.retun_t == 1) {
                score.retun_t = 0;
                open_s();
                FadeManager.Instance.LoadLevel("help", 0.3f);
            }
        } else if (transform.name == "retun_t" && score.rock_b == false && score.n_f == 0) {
            
            open_s();
            FadeManager.Instance.LoadLevel("start", 0.3f);
            
        } else if (transform.name == "cos" && score.n_f == 0) {
            open_s();
            FadeManager.Instance.LoadLevel("cos", 0.3f);
            
        } else if (transform.name == "review" && score.n_f == 0) {
            
            open_s();
            
            score.koukoku = true;
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.strike");
            
        } else if (transform.name == "ranking" && score.n_f == 0 && score.rock_b == false) {
            // ranking and ranking2 differ only in the retun_t value they leave; with no saved name
            // (name_f == 0) they set n_f and open the name window, otherwise they submit the score
            // through kousin.
            open_s();

            score.faze = 1;
            score.retun_t = 0;

            if (score.name_f == 0) {
                score.n_f = 1;
                rank_w.SetActive(true);
            } else {
                kousin();
            }
        } else if (transform.name == "ranking2" && score.n_f == 0 && score.rock_b == false) {
            open_s();

            score.faze = 1;
            score.retun_t = 1;

            if (score.name_f == 0) {
                score.n_f = 1;
                rank_w.SetActive(true);
            } else {
                kousin();
            }
        } else if (transform.name == "n_botton" && score.n_f == 0) {

            // Opens the name window without the click sound, unlike play_h.
            score.n_f = 1;
            rank_w.SetActive(true);
            
        } else if (transform.name == "play_h" && score.n_f == 0) {
            open_s();

            score.n_f = 1;
            rank_w.SetActive(true);
        } else if (transform.name == "ok_play") {

            // Clears n_f first so the other buttons work again, then plays the close animation and
            // hides the window one second later in kesu, giving the animation time to run.
            score.n_f = 0;
            open_s();
            
            Animator anim = rank_w.GetComponent<Animator>();
            
            anim.Play("close");
            
            Invoke("kesu", 1f);

        } else if (transform.name == "shop_b" && score.rock_b == false) {

            // faze is set to 1 before shop and help; start, n_ball_b, retun and the shop item
            // buttons set it to 0.
            score.faze = 1;
            
            open_s();
            FadeManager.Instance.LoadLevel("shop_main", 0.3f);
        } else if (transform.name == "help_b" && score.rock_b == false) {
            score.faze = 1;
            open_s();
            FadeManager.Instance.LoadLevel("help", 0.3f);
        } else if (transform.name == "youhei") {

            // youhei and sp_waza open the two shop scenes with no n_f or rock_b check.
            score.faze = 0;
            open_s();
            FadeManager.Instance.LoadLevel("shop2", 0.3f);
        } else if (transform.name == "sp_waza") {
            score.faze = 0;
            open_s();
            FadeManager.Instance.LoadLevel("shop1", 0.3f);
        } else if (transform.name == "ok_poi") {
            // ok_poi is the only branch that clears rock_b; it hides the window at once, without
            // the close animation and without touching n_f.
            score.faze = 0;
            score.rock_b = false;
            open_s();
            rank_w.SetActive(false);
        }
    }
    /// <summary>
    /// Runs through Invoke one second after ok_play, once the close animation has played.
    /// </summary>
    void kesu() {
        
        rank_w.SetActive(false);
        
    }
    
    /// <summary>
    /// Submits the best score: queries Score rows sorted by score descending, and for each row
    /// whose name equals the name saved in PlayerPrefs, overwrites its score with b_score, saves it
    /// and fades to the ranking scene. If no row matches, nothing is saved and the scene stays.
    /// </summary>
    public void kousin()
    {
        
        
        NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject>("Score");
        
        query.OrderByDescending("score");
        
        // Refreshes the cached name from PlayerPrefs so the match in the callback uses the name
        // currently saved.
        score.name = PlayerPrefs.GetString("name");
        
        //検索を実行します
        query.FindAsync((List<NCMB.NCMBObject> objList, NCMB.NCMBException e) => {

            // Only the success path is handled; a query error leaves the screen unchanged.
            if (e == null) 
            {
                
                List<string> sc_name = new List<string>();
                List<int> sc_data = new List<int>();
                
                for(int i=0;i<objList.Count;i++)
                {
                    // Convert turns a null name into an empty string and a null score into 0.
                    string sc_names = Convert.ToString(objList[i]["name"]);
                    int sc_datas = Convert.ToInt32(objList[i]["score"]);
                    
                    sc_name.Add(sc_names);
                    sc_data.Add(sc_datas);
                    
                    jyuni++;
                    print ("s+"+sc_names);
                    
                    
                    // Exact name match; with duplicate names each matching row gets b_score and
                    // triggers its own scene load.
                    if (sc_names == score.name){
                        
                        
                        // Replaces the stored score with b_score without comparing the two.
                        objList[i]["score"] = score.b_score;
                        
                        ////保存します
                        objList[i].SaveAsync();
                        
                        // The scene change is requested right after SaveAsync starts, without
                        // waiting for its result.
                        FadeManager.Instance.LoadLevel("ranking", 0.3f);
                    }
                }
                
                
            } 
            
        });
        
        // Zeroes the counter after the query is started; the callback advances it per row.
        jyuni =0;
        
    }

void Update()
    {
        
    }
}
