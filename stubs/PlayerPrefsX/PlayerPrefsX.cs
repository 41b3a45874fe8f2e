// Replacement for the PlayerPrefsX helper: a Vector3 is kept in PlayerPrefs as three floats
// (KEY_x, KEY_y, KEY_z); an unset one reads as zero.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetVector3(string key, Vector3 vector)
	{
		PlayerPrefs.SetFloat(key + "_x", vector.x);
		PlayerPrefs.SetFloat(key + "_y", vector.y);
		PlayerPrefs.SetFloat(key + "_z", vector.z);
		return true;
	}

	public static Vector3 GetVector3(string key)
	{
		return new Vector3(PlayerPrefs.GetFloat(key + "_x"), PlayerPrefs.GetFloat(key + "_y"), PlayerPrefs.GetFloat(key + "_z"));
	}
}
