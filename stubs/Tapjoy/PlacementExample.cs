// Stand-in for the Tapjoy placement plugin: showing the placement is printed; nothing is fetched.
using System;
using UnityEngine;

public class PlacementExample : MonoBehaviour
{
	public void oshow_direct()
	{
		Console.WriteLine("[ad] placement shown");
	}
}
