using UnityEngine;

/// <summary>
/// Signs the player in to the platform's game service, where the leaderboard lives.
/// </summary>
public class RankingUtility : MonoBehaviour {

	public void Auth(){
		Social.localUser.Authenticate (success => {
			if (success) {
				print ("auth ok");
			} else {
				print ("auth failed");
			}
		});
	}
}
