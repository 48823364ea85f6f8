/*
 * In Awake, gives the shared ad manager its interstitial and video ad IDs and then initializes it.
 * Two public handlers each show one kind of ad.
 */
using UnityEngine;

public class adsShow : MonoBehaviour
{
    void Awake()
    {
        AdsManager ads = AdsManager.SharedObject();   
        ads.admobIntertitialID = "ADMOB_INTERSTITIAL_ID";
        ads.UnityAdsId = "UNITY_ADS_ID";
        ads.Initialize();
    }
	void Start ()
	{

	
	}
	
	void Update ()
	{
	
	}

    public void callUnityAds()
    {
        AdsManager.SharedObject().ShowUnityADS();
    }
    public void AdmobInterstital()
    {
        AdsManager.SharedObject().ShowAdmobInterstitial();
    }
}
