using UnityEngine;

/// <summary>
/// The granny's controller.
/// </summary>
public class DragRigidbody : MonoBehaviour {

	public GameObject item_eff;
	public Transform item_eff_pos;
	public Vector3 item_pos;
	public Vector3 score_scal;
	public bool basestate_flag;
	public bool foot_walk_f;
	public bool mochiage;
	public bool r_l;
	public bool rot_f_f;
	public bool walking_tra;
	public int c_mochi;
	public int item4_posfix;
	public int item_mot;
	public int score_color;
	public int zpow;

	public void de_fuk(){
	}
	public void fw_modoshi(){
	}
	public void i_score(int score, string text, Vector3 scale, int color){
	}
	public void item3_modoshi(){
	}
	public void item7_modoshi(){
	}
	public void item_mot_flo(){
	}
	public void mot_item_modoshi(){
	}
	public void release_syori(){
	}
	public void score_item4h(){
	}
	public void score_item5h(){
	}
}
