using UnityEngine;

/// <summary>
/// The "load" scene: it goes on to the scene that PlayerPrefs "LoadingSceneName" names, which
/// push_ui sets just before it loads this scene.
/// </summary>
public class yomikomi : MonoBehaviour {

	void Start () {
		Application.LoadLevel (PlayerPrefs.GetString ("LoadingSceneName"));
	}
}
