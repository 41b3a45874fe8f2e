/*
 * Ranking screen: on Start it queries the online Score rows in descending score order and fills
 * the top-five name and score labels, the player's own name, score and rank, and the total row
 * count. The player is recognized by comparing each row's name with the name saved in PlayerPrefs.
 * save adds a new Score row with a name and a score.
 */
using UnityEngine;
using System.Collections.Generic;

using System;



public class ranking : MonoBehaviour {

	/// <summary>
	/// 点数
	/// </summary>
	private int tensu;

	/// <summary>
	/// 名前
	/// </summary>
	private string name;
	
	/// <summary>
	/// 自分の名前
	/// </summary>
	public UILabel self_name;
	
	/// <summary>
	/// 自分の点数
	/// </summary>
	public UILabel self_score;

    /// <summary>
    /// Player's rank in the sorted list, 1 for the highest score.
    /// </summary>
    public UILabel self_jyuni;

    /// <summary>
    /// Number of rows returned, written after the loop.
    /// </summary>
    public UILabel self_total;

    public UILabel t_name1;
    public UILabel t_name2;
    public UILabel t_name3;
    public UILabel t_name4;
    public UILabel t_name5;

    public UILabel t_score1;
    public UILabel t_score2;
    public UILabel t_score3;
    public UILabel t_score4;
    public UILabel t_score5;

    /// <summary>
    /// Counter advanced once per result row, so starting from zero it equals the current row's
    /// 1-based rank.
    /// </summary>
    int jyuni;
    
    score_t     score;
	
	// Use this for initialization
	void Start () {
        
        score = GameObject.Find("score").GetComponent<score_t>();
        
        getScoreRanking();
	}
	
	// Update is called once per frame
	void Update () {


	}
	
	//スコアを保存
	public void save(string name,int score)
	{
		// Creates a new row on each call rather than updating an existing one, so two calls add
		// two rows.
		NCMB.NCMBObject gameScore = new NCMB.NCMBObject("Score");
		
		gameScore["name"] = name;
		gameScore["score"] = score;
		
		gameScore.SaveAsync();
	}

	//最high得点を取得
	public void getScoreRanking(){
		
		
		NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject>("Score");
		
		query.OrderByDescending("score");

        // Reloads the saved name so the match below uses the current PlayerPrefs value.
        score.name = PlayerPrefs.GetString("name");
		
		//検索を実行します
		query.FindAsync((List<NCMB.NCMBObject> objList ,NCMB.NCMBException e) => {
			
			// An error leaves every label as it was.
			if (e != null) 
			{
				//検索失敗時の処理
				
			}else
			{
				
				List<string> sc_name = new List<string>();
				List<int> sc_data = new List<int>();
                
                
				//検索成功時の処理
				for(int i=0;i<objList.Count;i++)
				{
					string sc_names = Convert.ToString(objList[i]["name"]);
					int sc_datas = Convert.ToInt32(objList[i]["score"]);
					
					sc_name.Add(sc_names);
					sc_data.Add(sc_datas);
                    
                    jyuni++;
                    
                    // Only the first five rows fill the leaderboard labels; with 8 rows, rows 6 to
                    // 8 count only toward the total and the self match.
                    if (jyuni==1){
                        t_name1.text = sc_names;
                        t_score1.text = sc_datas.ToString();
                    } else if (jyuni==2){
                        t_name2.text = sc_names;
                        t_score2.text = sc_datas.ToString();
                    } else if (jyuni==3){
                        t_name3.text = sc_names;
                        t_score3.text = sc_datas.ToString();
                    } else if (jyuni==4){
                        t_name4.text = sc_names;
                        t_score4.text = sc_datas.ToString();
                    } else if (jyuni==5){
                        t_name5.text = sc_names;
                        t_score5.text = sc_datas.ToString();
                    }

						
					// Shows the matching row's name, score and rank; if the saved name is on the
					// third row, self_jyuni shows 3, and with duplicate names the last match stays
					// shown.
					if (sc_names == score.name){
						self_name.text = sc_names;
						self_score.text = sc_datas.ToString();
                        self_jyuni.text = jyuni.ToString();
					}
				}
				
				//ランキング表示

				self_total.text = jyuni.ToString();
			}
			
		});
		
		// Zeroes the counter after the query is started.
		jyuni =0;
	}

}
