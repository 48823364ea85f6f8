// Stand-in for the ads plug-in (not the real SDK): each call prints one line and is kept in
// Host.Calls; no ad is fetched or shown and no connection is opened.
using UnityEngine;

public class AdsManager
{
	static AdsManager shared;
	public string admobIntertitialID;
	public string UnityAdsId;

	public static AdsManager SharedObject ()
	{
		if (shared == null)
			shared = new AdsManager ();
		return shared;
	}

	public void Initialize () { Host.Record ("Ads: Initialize " + admobIntertitialID + " " + UnityAdsId); }
	public void ShowBanner () { Host.Record ("Ads: ShowBanner"); }
	public void HideBanner () { Host.Record ("Ads: HideBanner"); }
	public void ShowUnityADS () { Host.Record ("Ads: ShowUnityADS"); }
	public void ShowAdmobInterstitial () { Host.Record ("Ads: ShowAdmobInterstitial"); }
	public void HideAdmobInterstitial () { Host.Record ("Ads: HideAdmobInterstitial"); }
}

public static class HZInterstitialAd
{
	public static void show (string placement) { Host.Record ("Ads: HZInterstitialAd.show " + placement); }
}
