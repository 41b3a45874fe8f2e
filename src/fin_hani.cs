/*
 * The hover, select and click callbacks only log. The press and release callbacks set and clear
 * hit_tyuu, so it is true while a press on this object is held.
 */
using UnityEngine;

public class fin_hani : MonoBehaviour {
	public bool hit_tyuu;

	public void Test_OnHoverOver()
	{
		Debug.Log("Test_OnHoverOver");
	}
	
	public void Test_OnHoverOut()
	{
		Debug.Log("Test_OnHoverOut");
	}
	
	
	public void Test_OnPress()
	{
		hit_tyuu = true;

	}
	
	public void Test_OnRelease()
	{
		hit_tyuu = false;
	}
	
	public void Test_OnSelect()
	{
		Debug.Log("Test_OnSelect");
	}
	
	public void Test_OnDeselect()
	{
		Debug.Log("Test_OnDeselect");
	}
	
	public void Test_OnClickOrTap()
	{
		Debug.Log("Test_OnClickOrTap");
	}
	
	public void Test_OnDoubleClickOrTap()
	{
		Debug.Log("Test_OnDoubleClickOrTap");
	}



}
