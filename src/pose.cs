/*
 * Opens and closes the pause window and sets pl.pose to match. The object named "pose" works only
 * when score.n_ball_tuto is 100. Its first click plays a sound, shows the window, refreshes the
 * seven best labels and pauses; the next click plays the close animation, unpauses and hides the
 * window 0.5 s later. The object named "re_pose" always closes.
 */
using UnityEngine;

public class pose : MonoBehaviour {
	
	public GameObject p_window;
	public GameObject anker;
	public pl pl;//ゲームのポーズモード場所 plの中のボールの動き指定ボールのゲージ指定変数

	public GameObject sp_se;
	public GameObject sp_se2;

	private GameObject se_i;
	
	public best best2;
	public best best3;
	public best best4;
	public best best5;
	public best best6;
	public best best7;
	public best best8;

	private score_t score;
	
	private void Start(){
		score = GameObject.Find ("score").GetComponent<score_t> ();
	}
	
	void bes(){
		best2.pri_kensaku();//保存されているベストデータを取得して、ベストラベルに表示
		best3.pri_kensaku();//保存されているベストデータを取得して、ベストラベルに表示
		best4.pri_kensaku();//保存されているベストデータを取得して、ベストラベルに表示
		best5.pri_kensaku();//保存されているベストデータを取得して、ベストラベルに表示
		best6.pri_kensaku();//保存されているベストデータを取得して、ベストラベルに表示
		best7.pri_kensaku();//保存されているベストデータを取得して、ベストラベルに表示
		best8.pri_kensaku();//保存されているベストデータを取得して、ベストラベルに表示
	}
	
	void Update () {
	}
	
	void OnClick(){//プレイメニュー開く
		
		
		if(this.transform.name == "pose" && score.n_ball_tuto == 100){
			
			if (!pl.pose) {
				
				se_i = Instantiate(sp_se) as GameObject;
				
				p_window.SetActive (true);
				bes();
				pl.pose = true;
			} else {
				
				se_i = Instantiate(sp_se2) as GameObject;
				
				Animator anime = p_window.GetComponent<Animator>();
				anime.Play("close");
				
				pl.pose = false;
				Invoke("kesu",0.5f);
			}
		}else if(this.transform.name == "re_pose"){//マットメニュー てすと
			
			se_i = Instantiate(sp_se2) as GameObject;
			
			Animator anime = p_window.GetComponent<Animator>();
			anime.Play("close");
			
			pl.pose = false;
			Invoke("kesu",0.5f);
			
		}
	}
	
	void kesu(){
		p_window.SetActive (false);
	}
}
