/*
 * Drives a character's attack effects through parameterless methods that each spawn or toggle a
 * prefab, parent muzzle effects to anchor points, or report to the pl component on the taisou_low
 * object. Private handle fields keep only the latest instance, so later calls overwrite earlier
 * handles. Timed shutoffs use Invoke, and the rocket volleys use coroutines.
 */
using UnityEngine;
using System.Collections;

public class baba_d : MonoBehaviour {
	public GameObject mazul_eff;
	public GameObject mazul_doku_eff;
	public GameObject mazul_doku_eff2;	
	public GameObject mazul_doku_p_eff;
	public GameObject mazul_doku_p_eff2;		
	public GameObject mazul_r_p;
	public GameObject mazul_l_p;	
	public GameObject mazul_s_eff;
	public GameObject mazul_r1_s_p;
	public GameObject mazul_r2_s_p;
	public GameObject mazul_l1_s_p;
	public GameObject mazul_l2_s_p;	
	private GameObject mazul_r_eff_i;
	private GameObject mazul_r_eff_i2;	
	private GameObject mazul_l_eff_i;
	private GameObject mazul_l_eff_i2;		
	private GameObject mazul_s_eff_i;
	private GameObject mazul_s_eff_i2;	
	
	
	public pl pl;
	
	public GameObject kaen_eff;
	public GameObject kaen_eff2;
	public GameObject kori_eff;	
	public GameObject kori_eff2;	
	public GameObject sword_r;	
	public GameObject sword_l;		
	public GameObject sword_r2;	
	public GameObject sword_l2;	
	


	public GameObject roket_pos;
	public GameObject roket_m;
	private GameObject roket_p_i;
	private GameObject roket_m_i;
	public GameObject roket_oya;	
	
	public GameObject vo1;
	public GameObject vo2;
	public GameObject vo3;
	public GameObject vo4;
	public GameObject vcanon;	
	private GameObject vo1_i;
	private GameObject vcanon_i;
	
	public GameObject robo1;
	public GameObject robo2;
	public GameObject robo3;
	public GameObject robo4;
	private GameObject robo_i;	
	
	public GameObject hono;
	
	public GameObject barukan;
	private GameObject barukan_i;
	
	
	
	/// <summary>
	/// Each spawner below instantiates its prefab unparented, at the prefab's own stored transform;
	/// vo1_i and robo_i keep only the newest instance, and hono_t also writes robo_i.
	/// </summary>
	void voi1_t () {
	vo1_i= (GameObject)Instantiate (vo1);
	}
	void voi2_t () {
	vo1_i= (GameObject)Instantiate (vo2);
	}
	void voi3_t () {
	vo1_i= (GameObject)Instantiate (vo3);
	}
	void voi4_t () {
	vo1_i= (GameObject)Instantiate (vo4);
	}
	void vcanon_t () {
	vcanon_i = (GameObject)Instantiate (vcanon);
	}
	void robo1_t () {
	robo_i= (GameObject)Instantiate (robo1);
	}
	void robo2_t () {
	robo_i= (GameObject)Instantiate (robo2);
	}
	void robo3_t () {
	robo_i= (GameObject)Instantiate (robo3);
	}
	void robo4_t () {
	robo_i= (GameObject)Instantiate (robo4);
	}
	void hono_t () {
	robo_i= (GameObject)Instantiate (hono);
}void barukan_t () {
	barukan_i= (GameObject)Instantiate (barukan);
	
}
	void Start () {
		// Replaces any Inspector value of pl with the component on taisou_low, so the sp*_n
		// reports need Start to have run first.
		pl = GameObject.Find("taisou_low").GetComponent<pl> ();
	}
	
	void Update () {
	
	}
	/// <summary>
	/// Places the launcher under roket_oya at this object's x and z, with height fixed at 1.17. It
	/// then queues two volleys: m1 missiles at once and m2 missiles 1.7 seconds later.
	/// </summary>
	void r_pos_s () {
		roket_p_i=(GameObject)Instantiate (roket_pos);
		roket_p_i.transform.position = new Vector3(transform.position.x,1.17f,transform.position.z);	
		roket_p_i.transform.parent = roket_oya.transform;
		StartCoroutine(r_m(0,0f));
		
		StartCoroutine(r_m(1,1.7f));
}
	
	void r_pos_f () {
		
		Destroy(roket_p_i);

	}	
		
	/// <summary>
	/// Reads roket_p_i only after the delay, so it uses whatever instance the field holds then. It
	/// spawns one missile on each grandchild transform of the launcher and parents it there;
	/// roket_m_i ends up holding the last one.
	/// </summary>
	IEnumerator r_m (int no, float time) {

		
		yield return new WaitForSeconds(time);
		
		foreach (Transform child0 in roket_p_i.transform) {
			foreach (Transform child in child0) {
			
			roket_m_i= (GameObject)Instantiate (roket_m);
			roket_m_i.transform.position=child.transform.position;
			roket_m_i.transform.parent = child.transform;
			roket rk = roket_m_i.GetComponent<roket>();
			if(no==0){
				rk.m1();
			}else{
				rk.m2();
			}
			}
		}
	}
	
	void sword () {
		sword_r.SetActive (true);
	    sword_l.SetActive (true);
	}
	public void sword_f () {
		sword_r.SetActive (false);
	    sword_l.SetActive (false);
	}	
	void sword2 () {
		sword_r2.SetActive (true);
	    sword_l2.SetActive (true);
	}
	public void sword_f2 () {
		sword_r2.SetActive (false);
	    sword_l2.SetActive (false);
	}		

/// <summary>
/// kaen starts a 2-second timer, and kaen_f turns off both flames, so a flame started by kaen2
/// stays on until a kaen timer fires.
/// </summary>
void kaen () {
	kaen_eff.SetActive (true);
	Invoke("kaen_f",2f);
	
}
	
	void kaen2 () {
	kaen_eff2.SetActive (true);
	
	}	
	
	void kaen_f () {
	kaen_eff.SetActive (false);
	kaen_eff2.SetActive (false);
	
	}

/// <summary>
/// Same timing as kaen: the 2-second kori_f clears both ice effects.
/// </summary>
void kori () {
	kori_eff.SetActive (true);
	Invoke("kori_f",2f);
	
}
	
	void kori2 () {
	kori_eff2.SetActive (true);
	
	}	
	
	void kori_f () {
	kori_eff.SetActive (false);
	kori_eff2.SetActive (false);
	
	}
	
	//マズルフラッシュ
	void sp1 () {
	// Two flash instances, right and left, are each parented to their anchor and given its
	// position and rotation, so they follow the gun.
	mazul_r_eff_i = (GameObject)Instantiate(mazul_eff);
	mazul_l_eff_i = (GameObject)Instantiate(mazul_eff);		
	mazul_r_eff_i.transform.parent = mazul_r_p.transform;
	mazul_l_eff_i.transform.parent = mazul_l_p.transform;			
	mazul_r_eff_i.transform.position = mazul_r_p.transform.position;
	mazul_r_eff_i.transform.rotation = mazul_r_p.transform.rotation;
	mazul_l_eff_i.transform.position = mazul_l_p.transform.position;	
	mazul_l_eff_i.transform.rotation = mazul_l_p.transform.rotation;			
}

//通常機関銃弾
void sp2r () {
	dokudan(mazul_r_eff_i,mazul_r_eff_i2,mazul_doku_eff,mazul_doku_p_eff,mazul_r_p);

}

void sp2l () {
	dokudan(mazul_l_eff_i,mazul_l_eff_i2,mazul_doku_eff,mazul_doku_p_eff,mazul_l_p);		
	
	}

//化学兵器
void sp7r () {
	dokudan(mazul_r_eff_i,mazul_r_eff_i2,mazul_doku_eff2,mazul_doku_p_eff2,mazul_r_p);	
	
}

void sp7l () {
	dokudan(mazul_l_eff_i,mazul_l_eff_i2,mazul_doku_eff2,mazul_doku_p_eff2,mazul_l_p);		
	
}
//通常毒物
void dokudan (GameObject i1,GameObject i2,GameObject ef1,GameObject efp,GameObject oya) {
	// i1 and i2 are value parameters, so the new instances live only here and the fields passed in
	// keep their values. Only i1 is parented and rotated; i2 stays at the anchor's world position.
	i1 = (GameObject)Instantiate(ef1);
	i2 = (GameObject)Instantiate(efp);		
	i1.transform.parent = oya.transform;	
	i1.transform.position = oya.transform.position;
	i2.transform.position = oya.transform.position;
	i1.transform.rotation = oya.transform.rotation;	
}

//スチームソード
void sp4 () {
	sp4s(mazul_r_p);
}

void sp42 () {
	sp42s(mazul_r1_s_p,mazul_r2_s_p);
}

void sp5 () {
	sp4s(mazul_l_p);
}

void sp52 () {
	sp42s(mazul_l1_s_p,mazul_l2_s_p);
}

void sp4s (GameObject oya1) {
	// Writes mazul_r_eff_i even when sp5 passes the left anchor.
	mazul_r_eff_i = (GameObject)Instantiate(mazul_eff);
	mazul_r_eff_i.transform.parent = oya1.transform;	
	mazul_r_eff_i.transform.position = oya1.transform.position;
	mazul_r_eff_i.transform.rotation = oya1.transform.rotation;	
}
void sp42s (GameObject oya1,GameObject oya2) {
	// The steam pair is kept in fields so sp42_f can destroy it; only the latest pair is tracked.
	mazul_s_eff_i = (GameObject)Instantiate(mazul_s_eff);
	mazul_s_eff_i2 = (GameObject)Instantiate(mazul_s_eff);	
	mazul_s_eff_i.transform.parent = oya1.transform;	
	mazul_s_eff_i2.transform.parent = oya2.transform;	
	mazul_s_eff_i.transform.position = oya1.transform.position;
	mazul_s_eff_i2.transform.position = oya2.transform.position;	
}

void sp42_f () {
	Destroy(mazul_s_eff_i);
	Destroy(mazul_s_eff_i2);
}

//ノルマ報告
void sp1_n () {
		// The sp*_n methods forward to pl. sp4_n and sp5_n share sp1_st45 with +1 and -1, and
		// sp7_n and sp10_n pass 10 and 20.
		pl.sp1_str();
}

void sp2_n () {
		pl.sp1_st2 ();
}


void sp3_n () {
		pl.sp1_st3 ();
}


void sp4_n () {
		pl.sp1_st45(1);
}


void sp5_n () {
		pl.sp1_st45(-1);
}


void sp6_n () {
		pl.sp1_st6();
}


void sp7_n () {
		pl.sp1_st79(10);
}


void sp8_n () {
		pl.sp1_st8();
}


void sp9_n () {
		pl.sp1_st10();
}


void sp10_n () {
		pl.sp1_st10n(20);
}
}
