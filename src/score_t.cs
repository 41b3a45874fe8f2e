/*
 * Keeps the player's saved progress in one object that lives across scenes: on the first launch
 * Awake writes default values to PlayerPrefs, on later launches it reads them back, and fixed
 * prices and thresholds are set on every launch. Offline pay works in two steps: OnApplicationQuit
 * saves the quit time, and no_k_point turns the time since then into gold through tensu.
 * OnApplicationPause schedules two Android reminders when the app goes to the background, cancels
 * them on return, and shows an AppLovin interstitial on every second ordinary return, with
 * koukoku, inter, cap and tap_action deciding which pauses and returns count.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;
using System;
/// <summary>
/// Other scripts reach this component with GameObject.Find("score"), so the object carrying it must
/// keep that name.
/// </summary>
public class score_t : MonoBehaviour
{
		//インスペクターで表示
		public int s_score;
	    public int b_score;//必須　
	    /// <summary>
	    /// Shown in the shop label; unlike gold_t it is not read from or written to PlayerPrefs in
	    /// this file.
	    /// </summary>
	    public int gold;//現在所持G

		/// <summary>
		/// tensu raises it and saves it at once; the first launch stores 0.
		/// </summary>
		public int gold_t;//累計G
	
	
	
	
	
	/// <summary>
	/// These lock values, and the s_ and takara ones below, are stored as 0 on the first launch and
	/// reloaded on later launches; this file only saves and loads them.
	/// </summary>
	public int tap_rock;
	public int drag_rock;
	public int mochiage_rock;

	public int takara_rock;
	public int takara_item_rock;
	public int takara_base_rock;
	public int s_tap_rock;
	public int s_drag_rock;
	public int s_mochiage_rock;
	public int s_takara_rock;
	public int s_takara_item_rock;
	public int s_takara_base_rock;

	public int n_ball_tuto;
	public int youhei_f;

	

    /// <summary>
    /// Read from PlayerPrefs, where a missing key reads as 0; 0 means first launch and 1 means the
    /// defaults were already written.
    /// </summary>
    private int st_start01;

    public int sound_sw;//マイページBGMスイッチ　

    /// <summary>
    /// When true, the next return from the background only clears it and skips the notification
    /// cancel and the ad count.
    /// </summary>
    public bool cap;//カメラセッティングフラグ

    public int name_f;//名前入りフラグ（１で入力ずみ）

    public string name;//寝癖の名前

    public int n_f;//ネーミング完了フラグ

    /// <summary>
    /// True from the moment an interstitial is requested until a display event or the next return;
    /// while true, going to the background schedules no reminders.
    /// </summary>
    public bool koukoku;//広告フラグ
    /// <summary>
    /// Set when an interstitial is shown and cleared 2 seconds later by inter_f or by the next
    /// pause, so a pause within that window schedules no reminders.
    /// </summary>
    private bool inter;//広告フラグ　
    /// <summary>
    /// Like cap, it makes the next return skip the cancel and ad logic once.
    /// </summary>
    public bool tap_action;//タッチしてコインだすアクションフラグ
    //多言語フラグ---------
    private bool gengo;
    //-------------------
    //広告用
    public int ap_inter;

    /// <summary>
    /// Alternates between 0 and 1 on each counted return; the ad is shown when it goes from 1 back
    /// to 0.
    /// </summary>
    public int applovin_kaisu;

    public int faze;
    /// <summary>
    /// Set by tensu whenever offline gold is paid.
    /// </summary>
    public bool rock_b;

    //--------------通知用
    private NotificationExample NotificationExample;
    
	public int hitu2;
	public int hitu3;
	public int hitu4;
	public int hitu5;
	public int hitu6;
	public int hitu7;
	public int hitu8;
	public int hitu9;
	public int hitu10;
	public int hitu11;
	
	/// <summary>
	/// Prices for hitu2 to hitu10, set in Awake on every launch and not saved to PlayerPrefs here,
	/// so a changed number takes effect on the next launch.
	/// </summary>
	public int hitu2_kakaku;
	public int hitu3_kakaku;
	public int hitu4_kakaku;
	public int hitu5_kakaku;
	public int hitu6_kakaku;
	public int hitu7_kakaku;
	public int hitu8_kakaku;
	public int hitu9_kakaku;
	public int hitu10_kakaku;


	/// <summary>
	/// Each slot holds 0 for empty or 1 to 10 for the equipped kind, as slot_s reads them; the
	/// first launch fills slot one with 1 and leaves the others empty.
	/// </summary>
	public int soubi1;
	public int soubi2;
	public int soubi3;

	public int pri_sc1;
	public int pri_sc2;
	public int pri_sc3;
	public int pri_sc4;
	public int pri_sc5;
	public int pri_sc6;
	public int pri_sc7;
	public int pri_sc8;
	public int pri_sc9;




	/// <summary>
	/// The first launch stores pri_rk1 as 1 and the rest as 0.
	/// </summary>
	public int pri_rk1;
	public int pri_rk2;
	public int pri_rk3;
	public int pri_rk4;
	public int pri_rk5;
	public int pri_rk6;
	public int pri_rk7;
	public int pri_rk8;
	public int pri_rk9;

	/// <summary>
	/// Shown as the count in the shop; the first launch stores 1, and boll_limit is set to 20 in
	/// Awake.
	/// </summary>
	public int boll_kosu;
	public int boll_limit;

	/// <summary>
	/// The first three strings are the Japanese notification title and two bodies, the next three
	/// the English ones; OnApplicationPause copies one set into NotificationExample.
	/// </summary>
	private string met_j = "ババアストライク";
	private string me_j = "ゴールドがたまったぞ。";
	private string me_j2 = "ゴールドがたまったぞよ。";
	
	private string met_e = "Granny strike";
	private string me_e = "The gold has piled up";
	private string me_e2 = "The gold has piled up.";

	/// <summary>
	/// Saved with PlayerPrefsX as vectors; the first launch writes the zero vector for all eight.
	/// </summary>
	public Vector3 item_fv1;
	public Vector3 item_fv2;
	public Vector3 item_fv3;
	public Vector3 item_fv4;
	public Vector3 item_fv5;
	public Vector3 item_fv6;
	public Vector3 item_fv7;
	public Vector3 item_fv8;

	public int main_tuto;



	
	public int ougisyo;
	public int saisyo;
	public int ending;

//========================

public int k_timer_on;
   /// <summary>
   /// Start of the offline span; OnApplicationQuit sets it to now and no_k_point rebuilds it from
   /// the saved tick text.
   /// </summary>
   public DateTime k_startDateTime;//起動の経過時間取得
   private  float cas_fl;
   public double second;//起動時間差
   private  string datetimeString;//保存データ用
   /// <summary>
   /// Offline cap in seconds, set in Awake to 4 hours, that is 14400.
   /// </summary>
   public double kidou_time;//起動限界時間
   public int retun_t;
   public int baner_f;
//===============================



public void no_k_point()
{
    datetimeString = PlayerPrefs.GetString( "k_startDateTime", DateTime.Now.Ticks.ToString() );
    // Reads back the tick count that OnApplicationQuit, or the last count here, saved as text. A
    // time never recorded counts as now, so it pays nothing.
    k_startDateTime = System.DateTime.FromBinary (System.Convert.ToInt64 (datetimeString));
    // Whole span since the saved time, in seconds; a saved time in the future gives a negative
    // span, which pays nothing below.
    second = (DateTime.Now - k_startDateTime).TotalSeconds;//起動時間差計算
    // The time counted here is paid up to now, so a later count starts from now.
    PlayerPrefs.SetString( "k_startDateTime", DateTime.Now.Ticks.ToString() );
    cas_fl = (float)second;
    // Beyond the cap the pay is a flat 3000, just above the 2880 that the rate below gives at
    // exactly 14400 seconds.
    if (cas_fl > kidou_time)
    {
        tensu(3000);
    }
    else
    {
        // Pays 0.2 gold per second, cut down to a whole number: 600 seconds gives 120, while 9
        // seconds gives 1 and is not paid, so about 10 seconds is the least that pays.
        int kane = (int)(cas_fl * 0.2f);
        if (kane > 1)
        {
            tensu(kane);
        }
    }
}
/// <summary>
/// Shows the auto_point_o popup with the amount, then adds it to gold_t and saves; gold itself is
/// not changed here. An object named auto_point_o must exist in the loaded scene.
/// </summary>
void tensu(int tensu)
{
    auto_p auto_p_s;
    auto_p_s = GameObject.Find("auto_point_o").GetComponent<auto_p>();
    auto_p_s.au_p.SetActive(true);
    auto_p_s.poin = tensu;
    rock_b = true;
    gold_t = gold_t + tensu;
    PlayerPrefs.SetInt("gold_t", gold_t);

}

    /// <summary>
    /// Saves the quit time as ticks so the next no_k_point can measure the offline span.
    /// </summary>
    void OnApplicationQuit()
{

    k_startDateTime = DateTime.Now;
   //起動時間取得(ここから)
    PlayerPrefs.SetString( "k_startDateTime", k_startDateTime.Ticks.ToString() );
    //起動時間取得(ここまで)
}

public int model_count_j;
public int model_count_b;
public bool item6;
public bool obj_mot_end;


	public bool charahenkou_ui;
	
	public int item_mode_j;
	public int item_mode_b;






//TUTO
	public int main_tuto_rock;
	public bool item5use_jiji;
	public bool item5use_baba;

	public bool takara_open;
	public int item_lock;
	public bool obj_camera_state;

	public int jiji_baba;

	public int main_takara_rock;

/// <summary>
/// Clears obj_mot_end one second later; Invoke finds item_mo2 by its name string, so renaming that
/// method stops the reset without a compile error.
/// </summary>
public void item_mo()
{
   Invoke("item_mo2", 1.0f);
}
void item_mo2()
{
    {
        obj_mot_end = false;
    }
}
/// <summary>
/// Loads or seeds the saved state in Awake so it is ready before Start methods in the same scene
/// read these fields.
/// </summary>
void Awake()
{


        //初期スコアセット
        st_start01 = PlayerPrefs.GetInt("st_start01");
        // On the first launch only the defaults below are written; fields not set in this branch
        // keep their inspector values for this session.
        if (st_start01 == 0)
        {
            st_start01 = 1;
            b_score = 1;
            soubi1 = 1;
            soubi2 = 0;
            soubi3 = 0;
            boll_kosu = 1;
            pri_rk1 = 1;
            ougisyo = 1;
            PlayerPrefs.SetInt("main_tuto_rock", 0);
            // Saves whatever main_takara_rock holds at this point, its inspector value or 0.
            PlayerPrefs.SetInt("main_takara_rock", main_takara_rock);


            PlayerPrefs.SetInt("k_timer_on", 0);



            // Marks the defaults as written, so every later launch takes the load branch.
            PlayerPrefs.SetInt("st_start01", 1);
            PlayerPrefs.SetInt("b_score", 1);
            PlayerPrefs.SetInt("ougisyo", 1);
            PlayerPrefs.SetInt("sound_sw", 0);
            PlayerPrefs.SetInt("name_f", 0);


            PlayerPrefs.SetInt("gold_t", 0);
                PlayerPrefs.SetInt("hitu2", 0);
                PlayerPrefs.SetInt("hitu3", 0);
                PlayerPrefs.SetInt("hitu4", 0);
                PlayerPrefs.SetInt("hitu5", 0);
                PlayerPrefs.SetInt("hitu6", 0);
                PlayerPrefs.SetInt("hitu7", 0);
                PlayerPrefs.SetInt("hitu8", 0);
                PlayerPrefs.SetInt("hitu8", 0);
                PlayerPrefs.SetInt("hitu9", 0);
                PlayerPrefs.SetInt("hitu10", 0);
                PlayerPrefs.SetInt("hitu11", 0);

            //所持装備
            PlayerPrefs.SetInt("soubi1", 1);
                PlayerPrefs.SetInt("soubi2", 0);
                PlayerPrefs.SetInt("soubi3", 0);
            PlayerPrefs.SetInt("saisyo", 0);
            PlayerPrefs.SetInt("ending", 0);
            

            PlayerPrefs.SetInt("pri_rk1", 1);
                PlayerPrefs.SetInt("pri_rk2", 0);
                PlayerPrefs.SetInt("pri_rk3", 0);
                PlayerPrefs.SetInt("pri_rk4", 0);
                PlayerPrefs.SetInt("pri_rk5", 0);
                PlayerPrefs.SetInt("pri_rk6", 0);
                PlayerPrefs.SetInt("pri_rk7", 0);
                PlayerPrefs.SetInt("pri_rk8", 0);
                PlayerPrefs.SetInt("pri_rk9", 0);




            PlayerPrefs.SetInt("boll_kosu", 1);

            PlayerPrefsX.SetVector3("item_fv1", new Vector3(0f, 0.0f, 0.0f));
            PlayerPrefsX.SetVector3("item_fv2", new Vector3(0f, 0.0f, 0.0f));
            PlayerPrefsX.SetVector3("item_fv3", new Vector3(0f, 0.0f, 0.0f));
            PlayerPrefsX.SetVector3("item_fv4", new Vector3(0f, 0.0f, 0.0f));
            PlayerPrefsX.SetVector3("item_fv5", new Vector3(0f, 0.0f, 0.0f));
            PlayerPrefsX.SetVector3("item_fv6", new Vector3(0f, 0.0f, 0.0f));
            PlayerPrefsX.SetVector3("item_fv7", new Vector3(0f, 0.0f, 0.0f));
            PlayerPrefsX.SetVector3("item_fv8", new Vector3(0f, 0.0f, 0.0f));


            PlayerPrefs.SetInt("tap_rock", 0);
            PlayerPrefs.SetInt("drag_rock", 0);
            PlayerPrefs.SetInt("mochiage_rock", 0);
            PlayerPrefs.SetInt("takara_rock", 0);
            PlayerPrefs.SetInt("s_tap_rock", 0);
            PlayerPrefs.SetInt("s_drag_rock", 0);
            PlayerPrefs.SetInt("s_mochiage_rock", 0);
            PlayerPrefs.SetInt("s_takara_rock", 0);

            PlayerPrefs.SetInt("main_tuto", 0);


            PlayerPrefs.SetInt("takara_item_rock", 0);
           
            PlayerPrefs.SetInt("s_takara_item_rock", 0);
            PlayerPrefs.SetInt("s_takara_base_rock", 0);
            PlayerPrefs.SetInt("takara_base_rock", 0);
            PlayerPrefs.SetInt("n_ball_tuto", 0);
            PlayerPrefs.SetInt("youhei_f", 0);

        }
        else
        {
            {

                // Integer keys that were never written read back as 0.
                main_takara_rock = PlayerPrefs.GetInt("main_takara_rock");
                b_score = PlayerPrefs.GetInt("b_score");
               
                boll_kosu = PlayerPrefs.GetInt("boll_kosu");

                k_timer_on = PlayerPrefs.GetInt("k_timer_on");

                ougisyo = PlayerPrefs.GetInt("ougisyo");
                saisyo = PlayerPrefs.GetInt("saisyo");
                ending = PlayerPrefs.GetInt("ending");
                name = PlayerPrefs.GetString("name");

                name_f = PlayerPrefs.GetInt("name_f");
                //--------------------------

                sound_sw = PlayerPrefs.GetInt("sound_sw");


                gold_t = PlayerPrefs.GetInt("gold_t");
                    hitu2 = PlayerPrefs.GetInt("hitu2");
                    hitu3 = PlayerPrefs.GetInt("hitu3");
                    hitu4 = PlayerPrefs.GetInt("hitu4");
                    hitu5 = PlayerPrefs.GetInt("hitu5");
                    hitu6 = PlayerPrefs.GetInt("hitu6");
                    hitu7 = PlayerPrefs.GetInt("hitu7");
                    hitu8 = PlayerPrefs.GetInt("hitu8");
                    hitu9 = PlayerPrefs.GetInt("hitu9");
                    hitu10 = PlayerPrefs.GetInt("hitu10");
                    hitu11 = PlayerPrefs.GetInt("hitu11");

                soubi1 = PlayerPrefs.GetInt("soubi1");
                    soubi2 = PlayerPrefs.GetInt("soubi2"); ;
                    soubi3 = PlayerPrefs.GetInt("soubi3");

                tap_rock = PlayerPrefs.GetInt("tap_rock");
                drag_rock = PlayerPrefs.GetInt("drag_rock");
                mochiage_rock = PlayerPrefs.GetInt("mochiage_rock");
                takara_rock = PlayerPrefs.GetInt("takara_rock");
                s_tap_rock = PlayerPrefs.GetInt("s_tap_rock");
                s_drag_rock = PlayerPrefs.GetInt("s_drag_rock");
                s_mochiage_rock = PlayerPrefs.GetInt("s_mochiage_rock");
                takara_item_rock = PlayerPrefs.GetInt("takara_item_rock");
                s_takara_item_rock = PlayerPrefs.GetInt("s_takara_item_rock");
                s_takara_base_rock = PlayerPrefs.GetInt("s_takara_base_rock");
                takara_base_rock = PlayerPrefs.GetInt("takara_base_rock");
                n_ball_tuto = PlayerPrefs.GetInt("n_ball_tuto");
                s_takara_rock = PlayerPrefs.GetInt("s_takara_rock");



                pri_rk1 = PlayerPrefs.GetInt("pri_rk1");
                    pri_rk2 = PlayerPrefs.GetInt("pri_rk2");
                    pri_rk3 = PlayerPrefs.GetInt("pri_rk3");
                    pri_rk4 = PlayerPrefs.GetInt("pri_rk4");
                    pri_rk5 = PlayerPrefs.GetInt("pri_rk5");
                    pri_rk6 = PlayerPrefs.GetInt("pri_rk6");
                    pri_rk7 = PlayerPrefs.GetInt("pri_rk7");
                    pri_rk8 = PlayerPrefs.GetInt("pri_rk8");
                    pri_rk9 = PlayerPrefs.GetInt("pri_rk9");

                main_tuto_rock = PlayerPrefs.GetInt("main_tuto_rock");
                youhei_f = PlayerPrefs.GetInt("youhei_f");

               
                {
                    item_fv1 = PlayerPrefsX.GetVector3("item_fv1");
                    item_fv2 = PlayerPrefsX.GetVector3("item_fv2");
                    item_fv3 = PlayerPrefsX.GetVector3("item_fv3");
                    item_fv4 = PlayerPrefsX.GetVector3("item_fv4");
                    item_fv5 = PlayerPrefsX.GetVector3("item_fv5");
                    item_fv6 = PlayerPrefsX.GetVector3("item_fv6");
                    item_fv7 = PlayerPrefsX.GetVector3("item_fv7");
                    item_fv8 = PlayerPrefsX.GetVector3("item_fv8");
                }
                main_tuto = PlayerPrefs.GetInt("main_tuto");

            }
        }


        //通知用



        NotificationExample = GetComponent<Assets.SimpleAndroidNotifications.NotificationExample>();
		// Clears reminders left over from the last time the app went to the background;
		// NotificationExample must sit on this same GameObject.
		NotificationExample.CancelAll();


        //prayer_rank

		pri_sc2=10;
		pri_sc3=20;
		pri_sc4=30;
		pri_sc5=60;
		pri_sc6=70;
		pri_sc7=80;
		pri_sc8=90;
		pri_sc9=100;
        // 4 hours in seconds: 4 × 60 × 60 = 14400.
        kidou_time = 4 * 60 * 60;//起動限界時間
        boll_limit = 20;

		//schop
	
		hitu2_kakaku=3000;
		hitu3_kakaku=7000;
		hitu4_kakaku=20000;
		hitu5_kakaku=50000;
		hitu6_kakaku=150000;
		hitu7_kakaku=300000;
		hitu8_kakaku=500000;
		hitu9_kakaku=700000;
		hitu10_kakaku=1000000;

		// Keeps this object and all the state above alive when scenes change, so one copy serves
		// every scene.
		DontDestroyOnLoad(this);
	}

GoogleMobileAdsDemoScript GoogleMobileAdsDemoScript;

void Start()
	{
    GoogleMobileAdsDemoScript = GetComponent<GoogleMobileAdsDemoScript>();




    // Initializing the AppLovin SDK
    AppLovin.InitializeSdk();

    // Preload the first interstitial ad
    AppLovin.PreloadInterstitial();
    // Loads both ad kinds up front so one is ready for the first show.
    AppLovin.LoadRewardedInterstitial();


    // Set the listener for ad events
    AppLovin.SetUnityAdListener("score");



}



/// <summary>
/// Each branch matches a substring of the event text; only the display and hide events do anything,
/// and each hide event loads the next ad of the same kind.
/// </summary>
void onAppLovinEventReceived(string ev)
{
    if (ev.Contains("REWARDAPPROVEDINFO"))
    {
    }
    else if (ev.Contains("LOADEDREWARDED"))
    {
    }
    // Called when video has failed to load
    else if (ev.Contains("LOADREWARDEDFAILED"))
    {
    }
    else if (ev.Contains("HIDDENREWARDED"))
    {
        // A rewarded video was hidden

        // Preload the next rewarded video
        AppLovin.LoadRewardedInterstitial();


    }
    else if (ev.Contains("DISPLAYEDINTER"))
    {

        // Ends the ad mark once the interstitial is on screen, so a later pause can schedule
        // reminders again.
        this.koukoku = false;

    }
    else if (ev.Contains("LOADEDINTER"))
    {
    }
    // Called when inter has failed to load
    else if (ev.Contains("LOADINTERFAILED"))
    {
    }
    else if (ev.Contains("HIDDENINTER"))
    {
        // An inter was hidden

        // Preload the next inter
        AppLovin.PreloadInterstitial();
    }

}



void OnGUI()
    {
}


	/// <summary>
	/// Only a Japanese system language selects the Japanese texts; Chinese, Korean, Russian and
	/// every other language get English.
	/// </summary>
	void loca()
	{

		if ("Japanese" == Application.systemLanguage.ToString ()) {
			gengo = false;
			//日本語
		
		}else if("Chinese" == Application.systemLanguage.ToString ()){
			gengo = true;
			//英語
			//中国語
		
		}
		else if("Korean" == Application.systemLanguage.ToString ()){
			gengo = true;
			//英語
			
		}
		else if("Russian" == Application.systemLanguage.ToString ()){
			gengo = true;
			//英語
			//ロシア語
			
		}
		else {
			//英語
			gengo = true;
		}

	}


	/// <summary>
	/// Run by name through Invoke two seconds after an interstitial is shown.
	/// </summary>
	void inter_f()
	{
		inter = false;
	}



/// <summary>
/// Called with true when the app goes to the background and with false when it returns.
/// </summary>
void OnApplicationPause(bool pauseStatus)
{
//停止（起動）

if (pauseStatus) {


            // A pause within two seconds of showing an ad consumes the flag and schedules nothing.
            if (inter) {

			inter = false;

	}else  {
		    // Reminders are scheduled only when no ad is marked, with texts chosen by the system
		    // language that loca reads.
		    if (!koukoku) {



					loca ();
						if (gengo) {
							NotificationExample.tit = met_e;
							NotificationExample.bun = me_e;
                        NotificationExample.bun2 = me_e2;
					} else {
							NotificationExample.tit = met_j;
							NotificationExample.bun = me_j;
                        NotificationExample.bun2 = me_j2;
					}

                  // Two reminders are scheduled from the title and body fields set just above.
                  NotificationExample.ScheduleCustom();
                  NotificationExample.ScheduleCustom2();
            }
    }

} else {


	
			// Any resume ends what an ad or a link marked, so the next pause schedules reminders
			// again even when no interstitial was displayed.
			this.koukoku = false;

			// A camera round trip uses the cap flag to skip one resume: this resume only clears
			// the flag.
			if (cap) {
				cap = false;
			}
			else if (tap_action) {
				tap_action = false;

			} else {

				// Cancels the reminders scheduled at the last pause, since the player is back.
				NotificationExample = GetComponent<Assets.SimpleAndroidNotifications.NotificationExample>();
				NotificationExample.CancelAll();

                // Counts ordinary returns: the first sets 1, the second shows an interstitial and
                // resets to 0, so an ad appears on every second return not skipped by cap or
                // tap_action.
                if (applovin_kaisu == 0)
                {
                    applovin_kaisu = 1;
                }
                else if (applovin_kaisu == 1)
                {
                    applovin_kaisu = 0;
                    // Opens the two-second window in which a pause is treated as coming from this
                    // ad, and marks the ad so no reminders are scheduled meanwhile.
                    inter = true;
                    Invoke("inter_f", 2.0f);
                    this.koukoku = true;
                    AppLovin.ShowInterstitial();
                    
                }

            }

    }

	}




	//----------------------






}
