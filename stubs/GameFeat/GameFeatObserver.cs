// Stand-in for the GameFeat icon-ad plugin: showing and hiding the icon ad is printed; nothing is
// fetched or drawn.
using System;
using UnityEngine;

public class GameFeatObserver : MonoBehaviour
{
	internal bool visible;

	public void visibleIconAd()
	{
		visible = true;
		Console.WriteLine("[ad] icon shown");
	}

	public void invisibleIconAd()
	{
		visible = false;
		Console.WriteLine("[ad] icon hidden");
	}
}
