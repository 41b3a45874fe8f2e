// Stand-in for the Google Mobile Ads plugin: a banner is made, loaded, shown and destroyed, each
// step printed as one line; no ad is fetched or drawn.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		internal bool shown;
		internal bool gone;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("[ad] banner loaded");
		}

		public void Show()
		{
			shown = true;
			Console.WriteLine("[ad] banner shown");
		}

		public void Destroy()
		{
			gone = true;
			Console.WriteLine("[ad] banner destroyed");
		}
	}
}
