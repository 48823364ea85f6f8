using UnityEngine;

public class OnStartInitializations : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Resets the time scale so a scene loaded after a pause runs at normal speed.
		Time.timeScale=1;
		FPSInputController.firstFire=false;


		if (PlayerPrefs.GetString ("AdsFree") == ("False")) {
			AdsManager.SharedObject ().HideBanner ();
			AdsManager.SharedObject ().HideAdmobInterstitial ();
		}
		
	}
	void Start ()
	{
		// AudioListener.pause is global and survives scene loads, so it is cleared here.
		AudioListener.pause=false;
	}
	
	// Update is called once per frame
	void Update () {
			
	}
}
