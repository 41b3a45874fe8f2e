using UnityEngine;
using System.Collections;

/// <summary>
/// Scene changes with a fade: LoadLevel darkens the screen over interval seconds, loads the scene
/// and brightens it again over the same time. The one instance is made on first use and kept
/// across scene loads.
/// </summary>
public class FadeManager : MonoBehaviour {

	static FadeManager instance;

	// 0 is clear, 1 is fully dark.
	public float fadeAlpha;

	bool isFading;

	// Counts the transitions, so that a newer one takes over the fade-in of an older one.
	int fade;

	public static FadeManager Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject ("FadeManager");
				instance = go.AddComponent<FadeManager> ();
				DontDestroyOnLoad (go);
			}
			return instance;
		}
	}

	/// <summary>
	/// A call while the screen is darkening is ignored, so a double tap loads only once; a call
	/// while it brightens again starts a new transition.
	/// </summary>
	public void LoadLevel(string scene, float interval){
		if (!isFading) {
			StartCoroutine (TransScene (scene, interval));
		}
	}

	IEnumerator TransScene(string scene, float interval){
		int mine = ++fade;
		isFading = true;
		float time = 0;
		while (time < interval) {
			fadeAlpha = time / interval;
			time += Time.deltaTime;
			yield return 0;
		}
		fadeAlpha = 1;
		Application.LoadLevel (scene);
		isFading = false;

		time = 0;
		while (time < interval && fade == mine) {
			fadeAlpha = 1 - time / interval;
			time += Time.deltaTime;
			yield return 0;
		}
		if (fade == mine) {
			fadeAlpha = 0;
		}
	}
}
