/*
 * Runs the player's aim-and-fire cycle and its skill effects, with ai_modo as a shared state
 * machine. Update turns a mouse drag into aim angles. FixedUpdate applies the angle, and a release
 * inside the allowed arc starts umidashi, which fires boll_kosu balls and then sets mode 2. Mode
 * 3, set by del_matome, calls ene_all.shingun once and moves to mode 4, where the player slides
 * sideways to modori_ichi.x. A skill starts with sp1_st playing a cutscene; an sp1_st* method then
 * destroys it, spawns projectiles and schedules an sp1_end* cleanup after 2 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;//import 

public class pl : MonoBehaviour {

	/// <summary>
	/// Negated drag deltas, with screen x in x and screen y in z, written by Update and turned into
	/// the facing angle by FixedUpdate through Atan2(x, z).
	/// </summary>
	private float x,z;
	
	/// <summary>
	/// Set by Update when a new drag is measured and cleared by FixedUpdate after it applies the
	/// rotation, so each measurement rotates the player once.
	/// </summary>
	bool kaiten = false;
	
	private Vector3 touchStartPos;
	private Vector3 touchEndPos;
	
	/// <summary>
	/// Screen-pixel length of the current drag. It keeps its last value after release, which the
	/// GetKeyUp test compares against 20, and it also scales the aim indicator.
	/// </summary>
	private float dis_frick;
	
	private float directionX;
	private float directionY;
	/// <summary>
	/// Holds degrees, since FixedUpdate multiplies the Atan2 result by Rad2Deg, and umidashi reuses
	/// it as the yaw of every fired ball.
	/// </summary>
	private float radian;
	
	public GameObject ball_m;
	private GameObject ball_i;
	private Rigidbody rb;
	
	private Rigidbody rb2;
	private Rigidbody rb3;
	private Rigidbody rb4;
	private Rigidbody rb5;
	private Rigidbody rb6;
	private Rigidbody rb7;
	private Rigidbody rb8;

	public GameObject houkou;
	private Vector3 houkou_v;
	
	/// <summary>
	/// Update also uses 4 for the sideways return move; 3 lasts only one frame before becoming 4.
	/// </summary>
	public int ai_modo;//0:未操作　1:球発射 2:移動 3:射撃
	public int boll_kosu;//ボール個数
	/// <summary>
	/// Balls gained through end_boll are kept here and join boll_kosu only when end_bolls_s runs.
	/// </summary>
	private int boll_kosu_st;
	public int boll_limit;
	
	/// <summary>
	/// Counts the balls fired by umidashi, whose loop runs until this equals boll_kosu; with
	/// boll_kosu 0, no ball is fired.
	/// </summary>
	public int boll_loop = 0;
	public int bool_dest = 0;

	public UnityEngine.Vector3 modori_ichi;
	
	private float dis_k;
	private float dis_k2;
	public ene_all ene_all;
	public UILabel b_kosu;
	/// <summary>
	/// Last shown total of count plus stock. Example: boll_kosu 5, then end_boll(3) and end_boll(2)
	/// give stock 5 and label 10, and end_bolls_s then sets boll_kosu to 10.
	/// </summary>
	private int b_kosu_hozon;
	/// <summary>
	/// While true, Update ignores every mouse press, drag and release.
	/// </summary>
	public bool hitu = false;
	/// <summary>
	/// Stays true for 0.3 s after a release outside the firing arc, so Update eases the rotation
	/// back to zero.
	/// </summary>
	private bool r_syoki = false;

	public GameObject sp1;
	public GameObject sp1n;
	public GameObject sp2;
	public GameObject sp4sr;
	public GameObject sp4sl;
	public GameObject sp3;
	public GameObject sp6;
	public GameObject sp62;
	public GameObject sp7;
	public GameObject sp8;
	public GameObject sp9;
	public GameObject sp10;

	private GameObject sp4s_i;
	private GameObject sp1_i;
	private GameObject sp1_i2;
	private GameObject sp1_i3;
	private GameObject sp1_i4;
	private GameObject sp1_i5;
	private GameObject sp1_i6;
	private GameObject sp1_i7;
	private GameObject sp1_i8;
	private GameObject sp1_i9;
	private GameObject sp1_i10;

	public hitu_gage hitu_gage;//ヒット時にゲージをとめる
	public GameObject pol;
	public bool pose;
	private score_t score;
	public ene_matome ene_matome;
	public GameObject g10;//１０発当てたら何かが出る
	/// <summary>
	/// Set by sp1_st2; the next umidashi uses it to hide g10 and clear the gauge and hit lock.
	/// </summary>
	private bool g10_f = false;
	
	public bool hitu_rock = false;
	
	public GameObject hasha_se;
	public GameObject sp_se;
	public GameObject sp_se2;
	public GameObject sp_se3;

	private GameObject se_i;

	//tuto
	public GameObject tuto1;
	public GameObject tuto2;
	public GameObject tuto3;
	public GameObject tuto4;
	
	GoogleMobileAdsDemoScript GoogleMobileAdsDemoScript;//雑学出すため

	/// <summary>
	/// Caches the score_t on the object named "score" and the Animator, and copies the ball count
	/// and limit before Start and the firing loop read them.
	/// </summary>
	void Awake () {
		score = GameObject.Find ("score").GetComponent<score_t> ();
		anim = GetComponent<Animator>();

		boll_kosu = score.boll_kosu;
		boll_limit = score.boll_limit;
	}
	
	// Use this for initialization
	void Start () {
		b_kosu.text = score.boll_kosu.ToString();
		pose = true;//オープニング開けるまで止める
		score.baner_f = 1;
		
		GoogleMobileAdsDemoScript = GameObject.Find ("score").GetComponent<GoogleMobileAdsDemoScript> ();
		GoogleMobileAdsDemoScript.dest ();//ロード画面終わったので消す
		// n_ball_tuto 0 unpauses input and shows the first tutorial after 1 s; other values only
		// unpause after 1 s, so input stays blocked for the first second either way.
		if (score.n_ball_tuto == 0) {
			Invoke ("nt1f",1f);//はじめててちゅーと１うごく
		} else {
			Invoke ("pose_f",1f);//オープニング出る前にプレー出来ないようにする
		}
	}

	private void nt1f(){//やじろべい
		pose = false;
		tuto1.SetActive(true);
	}
	public void nt2f(){//ボールをうつ
		tuto2.SetActive(true);
	}
	public void nt3f(){//文化財
		tuto3.SetActive(true);
	}
	public void nt4f(){//体力
		tuto4.SetActive(true);
	}

	private void pose_f(){
		pose = false;
	}
	
	//スキルエフェクトここから 
	public GameObject demo_m;
	private GameObject demo_m_i;
	/// <summary>
	/// Spawns the cutscene and plays the state named by no; demo_m_i is kept because each effect
	/// method destroys it, and sp1_st6 and sp1_st10n first call baba_d on it.
	/// </summary>
	public void sp1_st(string no){
		demo_m_i = Instantiate(demo_m) as GameObject;
		Animator anime = demo_m_i.GetComponent<Animator>();
		anime.Play(no);//モーション再生
	}
	
	//1番の効果
	public void sp1_str(){
		Destroy(demo_m_i);
		se_i = Instantiate(sp_se) as GameObject;
		sp1_i = Instantiate(sp1n) as GameObject;
		var pos = this.transform.position.x;
		sp1_i.transform.position = new Vector3(pos,2,-9.5f);
		rb = sp1_i.transform.GetComponent<Rigidbody>();//buzz_mのリジッドボディ取得
		rb.AddForce (sp1_i.transform.forward * 50f,ForceMode.Impulse);//爆弾を前にだす
		Invoke("sp1_end1n",2);//爆弾消す
		pol.SetActive(false);
	}
	/// <summary>
	/// Leaves pol active and never reaches del_matome. hitu and hitu_rock are cleared by their own
	/// 2 s timers, and g10 stays visible until the next umidashi.
	/// </summary>
	public void sp1_st2(){
		Destroy(demo_m_i);
		se_i = Instantiate(sp_se) as GameObject;
		sp1_i = Instantiate(sp2) as GameObject;
		Invoke("sp1_end2n",2);//時期にけす
		
		se_i = Instantiate(sp_se3) as GameObject;//敵全部に爆弾効果音
		g10.SetActive(true);
		this.ene_matome.g_10();
		g10_f = true;
		Invoke ("hitu_f",2f);
		Invoke ("hitu_rock_f",2f);
	}
	/// <summary>
	/// Starts at x 15 on the row z 11.55 and is pushed toward negative x by an impulse of 25;
	/// sp1_end2 destroys it and resets through del_matome.
	/// </summary>
	public void sp1_st3(){
		Destroy(demo_m_i);
		se_i = Instantiate(sp_se) as GameObject;
		sp1_i = Instantiate(sp3) as GameObject;
		sp1_i.transform.position = new Vector3(15,2,11.55f);
		rb = sp1_i.transform.GetComponent<Rigidbody>();//ジープのリジッドボディ取得
		rb.AddForce (-25f,0,0,ForceMode.Impulse);
		Invoke("sp1_end2",2);//ジープ消す
		pol.SetActive(false);
	}
	
	//roket
	public void sp1_st8(){
		Destroy(demo_m_i);
		se_i = Instantiate(sp_se) as GameObject;
		sp1_i = Instantiate(sp8) as GameObject;
		sp1_i.transform.position = new Vector3(15,2,-3f);
		rb = sp1_i.transform.GetComponent<Rigidbody>();//ジープのリジッドボディ取得
		rb.AddForce (-25f,0,0,ForceMode.Impulse);
		Invoke("sp1_end2",2);//ジープ消す
		pol.SetActive(false);
	}

	private void hitu_f() {
		hitu = false;
	}
	
	//剣６の効果
	public void sp1_st6(){
		baba_d baba_d_s = demo_m_i.GetComponent<baba_d>();//アニメーション
		baba_d_s.sword_f();
		Destroy(demo_m_i);
		se_i = Instantiate(sp_se) as GameObject;
		sp1_i = Instantiate(sp62) as GameObject;
		sp1_i2 = Instantiate(sp62) as GameObject;
		sp1_i3 = Instantiate(sp62) as GameObject;
		sp1_i4 = Instantiate(sp62) as GameObject;
		sp1_i5 = Instantiate(sp62) as GameObject;
		sp1_i6 = Instantiate(sp62) as GameObject;
		sp1_i7 = Instantiate(sp62) as GameObject;
		sp1_i8 = Instantiate(sp62) as GameObject;
		sp1_i.transform.position = new Vector3(15,2,6.5f);//さかい-17ちゅうしんが0
		sp1_i5.transform.position = new Vector3(15,2,4.5f);
		sp1_i2.transform.position = new Vector3(15,2,2.5f);
		sp1_i6.transform.position = new Vector3(15,2,1.5f);

		sp1_i3.transform.position = new Vector3(-15,2,6.5f);
		sp1_i7.transform.position = new Vector3(-15,2,4.5f);
		sp1_i4.transform.position = new Vector3(-15,2,2.5f);
		sp1_i8.transform.position = new Vector3(-15,2,1.5f);
		
		rb = sp1_i.transform.GetComponent<Rigidbody>();//リジッドボディ取得
		// Example: an impulse of (-60, 0, 40) from (15, 2, 6.5) sends this one left and toward
		// positive z.
		rb.AddForce (-60f,0,40f,ForceMode.Impulse);
		
		rb2 = sp1_i2.transform.GetComponent<Rigidbody>();
		rb2.AddForce (-60f,0,-40f,ForceMode.Impulse);
		
		rb3 = sp1_i3.transform.GetComponent<Rigidbody>();
		rb3.AddForce (60f,0,40f,ForceMode.Impulse);
		
		rb4 = sp1_i4.transform.GetComponent<Rigidbody>();
		rb4.AddForce (60f,0,-40f,ForceMode.Impulse);
		
		rb5 = sp1_i5.transform.GetComponent<Rigidbody>();//リジッドボディ取得
		rb5.AddForce (-60f,0,40f,ForceMode.Impulse);
		
		rb6 = sp1_i6.transform.GetComponent<Rigidbody>();
		rb6.AddForce (-60f,0,-40f,ForceMode.Impulse);
		
		rb7 = sp1_i7.transform.GetComponent<Rigidbody>();
		rb7.AddForce (60f,0,40f,ForceMode.Impulse);
		
		rb8 = sp1_i8.transform.GetComponent<Rigidbody>();
		rb8.AddForce (60f,0,-40f,ForceMode.Impulse);
		
		Invoke("sp1_end3",2);//消す

		pol.SetActive(false);
	}
	
	//４,5の効果
	public void sp1_st45(int houkou){
		Destroy(demo_m_i);
		if(houkou == 1){
			sp4s_i = Instantiate(sp4sr) as GameObject;//sp1_i4s_i4
		}else{
			sp4s_i = Instantiate(sp4sl) as GameObject;
		}

		// The four coroutines fire at 0, 0.2, 0.4 and 0.6 s with base x values 4.5, 7, 6 and 5.
		StartCoroutine(jisa(sp1_i2,houkou,rb2,4.5f,0f));//時間差で実行

		StartCoroutine(jisa(sp1_i3,houkou,rb3,7f,0.2f));//時間差で実行
		
		StartCoroutine(jisa(sp1_i4,houkou,rb4,6f,0.4f));//時間差で実行
		
		StartCoroutine(jisa(sp1_i5,houkou,rb5,5f,0.6f));//時間差で実行
		
		Invoke("sp1_end56",2);//消す
		pol.SetActive(false);
	}
	
	/// <summary>
	/// Ai and rbp are parameters passed by value, so the instances made here are never written back
	/// to sp1_i2 through sp1_i5 or rb2 through rb5; each ball is destroyed here when sp1_end56 runs,
	/// 2 s after sp1_st45.
	/// </summary>
	private IEnumerator jisa(GameObject Ai,int houkou,Rigidbody rbp,float xp,float time){
		yield return new WaitForSeconds(time);
		se_i = Instantiate(sp_se) as GameObject;
		Ai = Instantiate(sp1) as GameObject;
		Ai.transform.position = new Vector3(xp * houkou,2,-9.5f);//さかい-17ちゅうしんが0 9.5
		rbp = Ai.transform.GetComponent<Rigidbody>();//リジッドボディ取得
		rbp.AddForce(0,0,50,ForceMode.Impulse);
		// Waiting 2 - time means a ball fired at 0.6 s lives 1.4 s.
		yield return new WaitForSeconds(2 - time);
		Destroy(Ai);
	}
	
	//7,8の効果
	public void sp1_st79(int syurui){
		Destroy(demo_m_i);
		se_i = Instantiate(sp_se) as GameObject;
		sp1_i = Instantiate(sp7) as GameObject;
		StartCoroutine(serchTag2(syurui));//燃えてる敵に魔法効果
		Invoke("sp1_end",2);//消す
	}
	
	//10!!
	public void sp1_st10n(int syurui){
		baba_d baba_d_s = demo_m_i.GetComponent<baba_d>();//アニメーション
		baba_d_s.sword_f2();

		Destroy(demo_m_i);
		sp1_i10 = Instantiate(sp10) as GameObject;

		se_i = Instantiate(sp_se) as GameObject;
		sp1_i = Instantiate(this.sp6) as GameObject;
		StartCoroutine(serchTag2(syurui));//燃えてる敵に魔法効果
		
		Invoke("sp1_end",2);//消す
	}
	//10
	public void sp1_st10(){
		Destroy(demo_m_i);
		se_i = Instantiate(sp_se) as GameObject;
		sp1_i = Instantiate(sp9) as GameObject;
		sp1_i2 = Instantiate(sp9) as GameObject;
		sp1_i3 = Instantiate(sp9) as GameObject;
		sp1_i4 = Instantiate(sp9) as GameObject;
		sp1_i5 = Instantiate(sp9) as GameObject;
		sp1_i6 = Instantiate(sp9) as GameObject;
		sp1_i7 = Instantiate(sp9) as GameObject;
		sp1_i8 = Instantiate(sp9) as GameObject;
		sp1_i.transform.position = new Vector3(15,2,6.5f);//さかい-17ちゅうしんが0
		sp1_i5.transform.position = new Vector3(15,2,4.5f);
		sp1_i2.transform.position = new Vector3(15,2,2.5f);
		sp1_i6.transform.position = new Vector3(15,2,1.5f);
		
		sp1_i3.transform.position = new Vector3(-15,2,6.5f);
		sp1_i7.transform.position = new Vector3(-15,2,4.5f);
		sp1_i4.transform.position = new Vector3(-15,2,2.5f);
		sp1_i8.transform.position = new Vector3(-15,2,1.5f);
		
		rb = sp1_i.transform.GetComponent<Rigidbody>();//リジッドボディ取得
		rb.AddForce (-60f,0,40f,ForceMode.Impulse);
		
		rb2 = sp1_i2.transform.GetComponent<Rigidbody>();
		rb2.AddForce (-60f,0,-40f,ForceMode.Impulse);
		
		rb3 = sp1_i3.transform.GetComponent<Rigidbody>();
		rb3.AddForce (60f,0,40f,ForceMode.Impulse);
		
		rb4 = sp1_i4.transform.GetComponent<Rigidbody>();
		rb4.AddForce (60f,0,-40f,ForceMode.Impulse);
		
		rb5 = sp1_i5.transform.GetComponent<Rigidbody>();//リジッドボディ取得
		rb5.AddForce (-60f,0,40f,ForceMode.Impulse);
		
		rb6 = sp1_i6.transform.GetComponent<Rigidbody>();
		rb6.AddForce (-60f,0,-40f,ForceMode.Impulse);
		
		rb7 = sp1_i7.transform.GetComponent<Rigidbody>();
		rb7.AddForce (60f,0,40f,ForceMode.Impulse);
		
		rb8 = sp1_i8.transform.GetComponent<Rigidbody>();
		rb8.AddForce (60f,0,-40f,ForceMode.Impulse);

		Invoke("sp1_end3",2);//消す
		
		se_i = Instantiate(sp_se2) as GameObject;
		sp1_i9 = Instantiate(sp2) as GameObject;
		Invoke("serchTag",1f);//燃えてる敵に魔法効果
		Invoke("sp1_end",2);//消す
	}
	
	/// <summary>
	/// Every object tagged "ene" needs an ene component here, or GetComponent returns null.
	/// </summary>
	void serchTag(){
		GameObject[] obj = GameObject.FindGameObjectsWithTag("ene");
		foreach (GameObject bn in obj) {
			ene ene_s = bn.GetComponent<ene>();//敵攻撃
			ene_s.hp1();
		}
	}
	
	/// <summary>
	/// A syurui other than 10, 20 or 30 still finds the enemies but changes nothing.
	/// </summary>
	private IEnumerator serchTag2(int syurui){
		yield return new WaitForSeconds(1f);//すぐに敵をさがすと生成してない可能性がある
	
		GameObject[] obj = GameObject.FindGameObjectsWithTag("ene");
		foreach (GameObject bn in obj) {
			ene ene_s = bn.GetComponent<ene>();//敵攻撃
			if(syurui == 10){//アット５０ここは実行されているか
				ene_s.hp2(syurui);
			}else if(syurui == 20){//アット５０ここは実行されているか
				ene_s.hp2(syurui);
			}else if(syurui == 30){//ここ実行されているか
				ene_s.hp2(syurui);
			}
		}
	}
	
	private void hitu_rock_f(){
		
		hitu_rock = false;
	}
		
	private void sp1_end() {
		Destroy(sp1_i);
		Destroy(sp1_i9);

		del_matome();
	}
	private void sp1_end1n() {
		tama tama_s = sp1_i.GetComponent<tama>();//攻撃
		tama_s.kesu();

		Destroy(sp1_i);
		
		del_matome();
	}
	
	private void sp1_end2() {
		Destroy(sp1_i);

		del_matome();
	}
	private void sp1_end2n() {
		Destroy(sp1_i);
	}
	
	private void sp1_end3() {
		Destroy(sp1_i);
		Destroy(sp1_i2);
		Destroy(sp1_i3);
		Destroy(sp1_i4);
		Destroy(sp1_i5);
		Destroy(sp1_i6);
		Destroy(sp1_i7);
		Destroy(sp1_i8);

		del_matome();
	}
	
	private void sp1_end56() {
		Destroy(sp1_i2);
		Destroy(sp1_i3);
		Destroy(sp4s_i);

		del_matome();
	}
	
	/// <summary>
	/// Ends a skill: it clears the hit lock and the gauge's hatudou, resets bool_dest and folds the
	/// ball stock into boll_kosu. Setting mode 3 makes the next Update call ene_all.shingun once
	/// and start the return move.
	/// </summary>
	private void del_matome(){

		hitu_rock_f();
		hitu_gage.hatudou = false;
		hitu = false;
		bool_dest = 0;
		end_bolls_s();//タマがたんまりにならないように消える事にボールを足して入く
		
		ai_modo = 3;
	}
	
	//タマが消えたら
	public void end_boll(int kazu){
		if(kazu > 0){
			boll_kosu_st = boll_kosu_st + kazu;//ボール追加　そのときはストックだけプラス
			
			b_kosu_hozon = boll_kosu + boll_kosu_st;
			b_kosu.text = b_kosu_hozon.ToString();
		}
	}
	//ボール貯まる画面に来たらストックを置いておく
	public void end_bolls_s(){
		// b_kosu_hozon is not cleared here, so a repeat call with no new end_boll just assigns the
		// same total again.
		if(b_kosu_hozon > 0){
			boll_kosu = b_kosu_hozon;//ぽーんポーんと当てて溜まったスコアを入れる
			boll_kosu_st = 0;//ストックリセット
		}
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Mouse0) && !hitu && !pose)
		{
			//フリック開始位置座標を取得
			touchStartPos = new Vector3(Input.mousePosition.x,Input.mousePosition.y,Input.mousePosition.z);
		}

		// Aiming is measured only in mode 0, so a drag during firing or movement does nothing.
		if (Input.GetKey (KeyCode.Mouse0) && !hitu && !pose && ai_modo == 0)
		{
			//フリック終了位置座標を取得
			touchEndPos = new Vector3(Input.mousePosition.x,Input.mousePosition.y,Input.mousePosition.z);
			
			//dis_frickにフリック開始点とフリック終了点の距離を代入
			dis_frick = Vector3.Distance (touchEndPos, touchStartPos);

			//スワイプの距離が20ピクセル以上だったらフリックと判断
			if (dis_frick > 20)
			{
				//フリック終了位置ｘ座標-フリック開始位置ｘ座標　directionXに代入
				directionX = touchEndPos.x - touchStartPos.x;
				directionY = touchEndPos.y - touchStartPos.y;
				//Playerのｘ向きを変える
				x = directionX * -1;
				z = directionY * -1;
				kaiten = true;
				// A yaw between 0 and 70 or between 290 and 360 is within 70° of forward. This
				// reads the rotation from the last FixedUpdate, so it can be one physics step
				// behind.
				if(transform.eulerAngles.y >= 0 && transform.eulerAngles.y <= 70 ||transform.eulerAngles.y >= 290 && transform.eulerAngles.y <= 360 ){
					houkou.SetActive(true);
				}else{
					houkou.SetActive(false);
				}
			}
		}
		//指が離れたとき
		if (Input.GetKeyUp(KeyCode.Mouse0) && !hitu && !pose){
			houkou.SetActive(false);
			
			// A release fires only when the aim is inside that arc. Otherwise r_syoki eases the
			// player back, and CancelInvoke restarts the 0.3 s window on each new release.
			if (dis_frick > 20 && ai_modo == 0) {//スワイプの距離が20ピクセル以上だったらフリックと判断
				if(transform.eulerAngles.y >= 0 && transform.eulerAngles.y <= 70 ||transform.eulerAngles.y >= 290 && transform.eulerAngles.y <= 360 ){//ちゃんとひっぱられているか             
					//発射モーションへ

					if(score.n_ball_tuto == 0){
						score.n_ball_tuto = 1;
						tuto1.SetActive(false);
					}
					
					// Mode 1 blocks new aiming until umidashi sets mode 2.
					ai_modo = 1;//弾発射モードに
					StartCoroutine("umidashi");//コリーチンかかどうか 実行中かどうかで分けられる
				}else{
					r_syoki = true;//pl 角度
					
					CancelInvoke("r_modo_f");//無名にしておくとつくったインボークもキャンセルされる
					Invoke ("r_modo_f",0.3f);
				}
			}
		}
		
		//モードによって処理を分けて行く
		if (ai_modo == 2 || r_syoki) {//2は移動モード またはリセット
			// A t of deltaTime*10 closes about 17% of the remaining angle per frame at 60 fps, so
			// the rotation approaches zero gradually.
			transform.rotation = Quaternion.Slerp (transform.rotation, 
				Quaternion.Euler( 0f, 0f, 0f ), Time.deltaTime * 10f);
		}
		
		if (ai_modo == 3) {
			ai_modo = 4;
			ene_all.shingun();
		}
		
		if (ai_modo == 4) {
			
			
			// Only x moves toward modori_ichi.x. With t = deltaTime*4 the Lerp never lands
			// exactly, so the 0.1 threshold below decides arrival.
			Vector3 du = new Vector3(modori_ichi.x,this.transform.position.y,this.transform.position.z);
			
			transform.position = Vector3.Lerp (transform.position,
				du, Time.deltaTime * 4f);
				
			
			dis_ochi = Vector3.Distance(this.transform.position,du);
			
			// l_idou and r_idou latch so each strafe animation starts once. Nothing in this class
			// sets them back to false.
			if(du.x >= this.transform.position.x && !l_idou && dis_ochi >= 0.1f){
				l_idou = true;
				anim.SetBool("mr",true);
				Invoke ("mrl_f",0.2f);
			}else if(du.x < this.transform.position.x && !r_idou && dis_ochi >= 0.1f){
				r_idou = true;
				anim.SetBool("ml",true);
				Invoke ("mrl_f",0.2f);
			}
			
			// s_idou latches so the arrival animation mvf_t plays once.
			if(dis_ochi < 0.1f && !s_idou){
				s_idou = true;
				mvf_t();
			}
			
		}
	}//update

	void r_modo_f(){//plr
		r_syoki = false;
	}
	
	public void pose_f2(){
		Invoke ("pose_f",1f);//オープニング出る前にプレー出来ないようにする
	}

	public bool r_idou;
	public bool l_idou;
	public bool s_idou;
	private Animator anim;
	
	void mrl_f(){
		anim.SetBool("mr",false);
		anim.SetBool("ml",false);
	}
	
	void mvf_f(){//mvf
		anim.SetBool("mvf",false);
	}
	
	public void mvf_t(){//mvf
		anim.SetBool("mvf",true);
		Invoke ("mvf_f",0.2f);
	}
	
	public void pfw(){
		anim.Play("fw");
	}
	
	public float dis_ochi;
	//弾発射
	IEnumerator umidashi(){//n個飛ばしてモードを変える
	
		hitu_gage.game_tyu = true;
		pol.SetActive(false);
		
		se_i = Instantiate(hasha_se) as GameObject;
	
		if(g10_f){
			g10_f = false;
			g10.SetActive(false);
			hitu_gage.hatudou = false;
			hitu = false;
		}
		anim.SetBool("at_l", true);
		Invoke ("ani_off2",0.1f);
		
		while(boll_loop != boll_kosu){
			boll_loop = boll_loop + 1;
			ball_i = Instantiate(ball_m) as GameObject;
			
			// The first ball reuses the at_l trigger set before the loop.
			if(boll_loop >= 2){
				anim.SetBool("at_l", true);
				Invoke ("ani_off2",0.1f);
			}
			
			var pos = this.transform.position.x;
			ball_i.transform.position = new Vector3(pos,2,-9.5f);
			ball_i.transform.rotation = Quaternion.Euler(new Vector3(0, radian, 0));
			rb = ball_i.transform.GetComponent<Rigidbody>();//buzz_mのリジッドボディ取得
			rb.AddForce (ball_i.transform.forward * 50f,ForceMode.Impulse);

			yield return new WaitForSeconds(0.2f);
		}
		Invoke ("ani_off2",0.1f);
		ai_modo = 2;//移動モードに
		boll_loop = 0;
		yield return 0;
	}
	
	void ani_off(){//mvf
		anim.SetBool("at_f", false);
	}
	
	void ani_off2(){//mvf
		anim.SetBool("at_l", false);
	}
	
	void FixedUpdate(){
	
		if (kaiten ) {
			kaiten = false;
			radian = Mathf.Atan2 (x, z) * Mathf.Rad2Deg;
			
			transform.rotation = Quaternion.Euler(new Vector3(0, radian, 0));
			
			// The indicator length follows the drag: 200 px gives a y scale of 10.
			houkou_v = new Vector3(0.15f,dis_frick * 0.05f,0.05f);
			houkou.transform.localScale = houkou_v;
		}
	
	}
}
