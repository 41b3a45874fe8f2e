/*
 * Chooses which sound GameObjects are active. huki turns main_sound back on and the four others
 * off. Each ..._s method turns main_sound off and turns one other object on.
 */
using UnityEngine;

public class sound_m : MonoBehaviour {

	public GameObject main_sound;
	public GameObject nawa;
	public GameObject pao;
	public GameObject box;
	public GameObject souji;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void huki(){
		main_sound.SetActive (true);
		nawa.SetActive (false);
		pao.SetActive (false);
		box.SetActive (false);
		souji.SetActive (false);
	}
	/// <summary>
	/// Only main_sound is switched off here, so another sound object that is already active stays
	/// on. souji_s is the only one that also turns nawa off.
	/// </summary>
	public void nawa_s(){
		main_sound.SetActive (false);
		nawa.SetActive (true);
	}
	public void pao_s(){
		main_sound.SetActive (false);
		pao.SetActive (true);
	}
	public void box_s(){
		main_sound.SetActive (false);
		box.SetActive (true);
	}
	public void souji_s(){
		main_sound.SetActive (false);
		souji.SetActive (true);
		nawa.SetActive (false);
	}
}
