using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The banner ad at the bottom of the screen: RequestBanner makes and loads a banner, bannerView
/// holds it, and dest destroys it.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public BannerView bannerView;

	string adUnitId = "banner";

	public void RequestBanner(){
		// A new request replaces the banner still held, so only one is ever on screen.
		dest ();
		bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void dest(){
		if (bannerView != null) {
			bannerView.Destroy ();
			bannerView = null;
		}
	}
}
