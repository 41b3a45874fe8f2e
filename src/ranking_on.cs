using UnityEngine;


public class ranking_on : MonoBehaviour {

    private RankingUtility RankingUtility;

    void Start () {
        
        this.RankingUtility = GetComponent<RankingUtility> ();

        // Auth runs once at start; a RankingUtility must be on the same object.
        RankingUtility.Auth();

    }

	// Update is called once per frame
	void Update () {
        

	}

    

}
