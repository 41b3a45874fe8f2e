/*
 * Sets Time.timeScale to 3 when OnPress is called, and back to 1 on the next left mouse button
 * release while hayaokuri is set.
 */
using UnityEngine;

public class haya : MonoBehaviour {
	
	bool hayaokuri;
	// Use this for initialization
	void Start () {
		

		
	}
	
	void Update()
	{
		
		if (Input.GetKeyUp(KeyCode.Mouse0))
		{

			if(hayaokuri)
			{
				
				hayaokuri = false;
				
				Time.timeScale = 1;
			
			}
			
		}
		
	}
	
	void OnPress()
	{
		
		hayaokuri = true;
		
		//エネミーの移動速度を３倍に
		Time.timeScale = 3;
		
	}
	
	
}
