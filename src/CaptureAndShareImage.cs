using UnityEngine;
using System.Collections;

/// <summary>
/// Takes a screenshot of the screen and hands it to the share sheet.
/// </summary>
public class CaptureAndShareImage : MonoBehaviour {

	string fileName = "screenshot.png";

	public void Shoot(){
		StartCoroutine (ShootAndShare ());
	}

	IEnumerator ShootAndShare(){
		Application.CaptureScreenshot (fileName);
		// The file is written at the end of the frame, so the share waits for it.
		yield return new WaitForSeconds (0.5f);
		new NativeShare ().AddFile (fileName).Share ();
	}
}
