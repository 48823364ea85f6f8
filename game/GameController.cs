/*
 * Runs one mission scene. It reads the player's saved choices from PlayerPrefs, checks each frame
 * for death and for the last enemy, and switches between the gameplay, pause, mission-complete and
 * mission-failed panels. Shared static flags (isGameOver, isMissionComplete, isPause,
 * isMissionFailedUnKilled, PlayerHealth) hold the round's state, and Start resets them because
 * statics outlive a scene reload. Once a flag is set, Update calls MissionComplete or
 * MissionFailed on every frame, so those methods guard their one-time work with private bools. The
 * failed path is chained through timers: MissionFailed schedules HideGun, and HideGun schedules
 * missionFailedGUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	
	//Public Variables
	public static bool isGameOver = false;
	/// <summary>
	/// Only AllEnemiesDead sets this to true, and Start clears it for each new scene.
	/// </summary>
	public static bool isMissionComplete = false;

	/// <summary>
	/// Gun objects indexed by slot. Awake uses slots 3, 4, 7, 8 and 9, and the gun-cycling button
	/// uses slots 1 to 10.
	/// </summary>
	public GameObject[] allGuns;

	/// <summary>
	/// Health as a whole number, recomputed each frame as the health bar's x scale times 100. A
	/// scale of 0.85 gives 85.
	/// </summary>
	public static int PlayerHealth;
	GameObject healthBar;

	public GameObject DialogueCanvas;
	public GameObject GamePlayCanvas;
	public static bool isPause = false;	
	public GameObject PauseMenu;
	public GameObject MissionCompleteMenu;
	public GameObject MissionFailedMenu;
	/// <summary>
	/// The next slot TempGunChangerButton turns on, kept between 1 and 10.
	/// </summary>
	public int indexOfCurrentGun = 1;	
	GameObject Sniper;
	FPSInputController controlsScript;
	GameObject ActionCameraGO;
	public GameObject[] envSoundsGO;
	GameObject enemyCounterGO;
	GameObject bulletsCounterGO;
	public AudioClip buttonClick;
	public GameObject deathCamera;
	public GoogleAnalyticsV3 GA;

	/// <summary>
	/// When true, HideGun shows the heli camera instead of the death camera. In this class only
	/// Start writes it.
	/// </summary>
	public static bool isMissionFailedUnKilled = false;
	public GameObject healthDecreaserGO;
	public GameObject heliShowingCamera;

	public GameObject ArmourBarBG;
	public GameObject ArmourBarFG;

	public GameObject noOfKits;
	public GameObject healthIncreaserBtn;
	GameObject lowHealthGO;

	
	//Mission Complete UI :::
	public int enemyKilled; 
	/// <summary>
	/// Zeroed in Start together with awardedCoins. The end panels compute score and coins from
	/// enemyKilled instead.
	/// </summary>
	public static int levelScore;
	public static int awardedCoins;
	public GameObject MC_enemyKilledText;
	public GameObject MC_scoreText;
	public GameObject MC_rewardedCoinsText;
	public GameObject MC_totalCoinsText;
	public GameObject MC_bonusCoinsText;
	/// <summary>
	/// Lets MC_Calculations add the completion reward to TotalCash once, even though
	/// MissionComplete runs every frame.
	/// </summary>
	bool MC_calculationsCalled = false;
	/// <summary>
	/// isDeathAds and isMissionClearAds let each end-of-round ad call be scheduled once per round.
	/// </summary>
	bool isDeathAds = true;
	bool isMissionClearAds = true;
	/// <summary>
	/// Set on the first MissionComplete call so the level-clear key and its analytics event are
	/// written once.
	/// </summary>
	bool MC_levelClearCalled = false;
	
	//Mission Failed UI :::
	public GameObject Mfailed_enemyKilledText;
	public GameObject Mfailed_scoreText;
	public GameObject Mfailed_rewardedCoinsText;
	public GameObject Mfailed_totalCoinsText;
	/// <summary>
	/// Same guard as MC_calculationsCalled, but for the failed-mission reward.
	/// </summary>
	bool Mfailed_calculationsCalled = false;
	bool Mfailed_hideGunCalled = false;

	void Awake () {

		// Hides all five equippable gun slots before showing the chosen one, so exactly one is
		// visible for GunEquipped values 0 to 4 and none for any other value.
		allGuns[7].SetActive(false);
		allGuns[4].SetActive(false);
		allGuns[9].SetActive(false);
		allGuns[3].SetActive(false);
		allGuns[8].SetActive(false);
		
		healthBar = GameObject.Find ("HealthBar");
		Sniper = GameObject.Find("Player");
		controlsScript = Sniper.GetComponent<FPSInputController>();	
		ActionCameraGO = GameObject.Find("AS_ActionCamera");

		// Enables the sounds only when SoundOn is exactly "True". A missing key reads as an empty
		// string, which leaves the scene's own AudioSource settings in place.
		if (PlayerPrefs.GetString("SoundOn") == "True") {
			for (int i = 0 ; i < envSoundsGO.Length; i++) {
				envSoundsGO[i].GetComponent<AudioSource>().enabled = true;
			}
		}
		// AudioListener.pause is global and set by PauseToggle, so it is cleared here in case a
		// paused scene was left.
		AudioListener.pause = false;

		enemyCounterGO = GameObject.Find("EnemiesCounter");
		bulletsCounterGO = GameObject.Find("BulletsCounter");


		// Arour visiblity
		if (PlayerPrefs.GetInt("ArmourEquipped") == 0 || PlayerPrefs.GetInt("ArmourEquipped") == 1 || PlayerPrefs.GetInt("ArmourEquipped") == 2 
			|| PlayerPrefs.GetInt("ArmourEquipped") == 3 || PlayerPrefs.GetInt("ArmourEquipped") == 4) {
				// Values 0 through 4 show the armour bar. A missing ArmourEquipped key reads as 0,
				// so it also shows the bar.
				ArmourBarBG.SetActive(true);
				ArmourBarFG.SetActive(true);
		}


		// Low health diable... 
		lowHealthGO = GameObject.Find("LowHealthSound");


		// Gun visibility
		if (PlayerPrefs.GetInt("GunEquipped") == 0) {
			// Mapping from saved value to slot: 0 to 7, 1 to 4, 2 to 9, 3 to 3, 4 to 8.
			allGuns[7].SetActive(true);

		} else if (PlayerPrefs.GetInt("GunEquipped") == 1) {
			allGuns[4].SetActive(true);

		} else if (PlayerPrefs.GetInt("GunEquipped") == 2) {
			allGuns[9].SetActive(true);
		}
		else if (PlayerPrefs.GetInt("GunEquipped") == 3) {
			allGuns[3].SetActive(true);

		} else if (PlayerPrefs.GetInt("GunEquipped") == 4) {
			allGuns[8].SetActive(true);
		}

	}
	
	void Start () {
		// Initialisations
		isGameOver = false;
		// Static flags survive Application.LoadLevel, so without these resets a replayed mission
		// would start already over or already complete.
		isMissionComplete = false;

		isPause = false;
		isMissionFailedUnKilled = false;

		// Beginig variables
		enemyKilled = 0;
		levelScore = 0;
		awardedCoins = 0;
		MC_calculationsCalled = false; 
		Mfailed_calculationsCalled = false; 


		healthBar = GameObject.Find ("HealthBar");

		Sniper = GameObject.Find("Player");
		controlsScript = Sniper.GetComponent<FPSInputController>();		
		
		ActionCameraGO = GameObject.Find("AS_ActionCamera");

		//Sound on 
		if (PlayerPrefs.GetString("SoundOn") == "True") {
			for (int i = 0 ; i < envSoundsGO.Length; i++) {
				envSoundsGO[i].GetComponent<AudioSource>().enabled = true;
			}
		}
		AudioListener.pause = false;

		enemyCounterGO = GameObject.Find("EnemiesCounter");
		bulletsCounterGO = GameObject.Find("BulletsCounter");

		if (PlayerPrefs.GetString("AdsFree") == "False") {
			AdsManager.SharedObject().HideBanner();
			AdsManager.SharedObject().HideAdmobInterstitial();
		}


		// Health kits..
		noOfKits.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalHealthKits");
		// The kit count label is written either way, but the heal button only appears when at
		// least one kit is saved.
		if (PlayerPrefs.GetInt("TotalHealthKits") > 0) {
			healthIncreaserBtn.SetActive(true);
		}
		
		// Updates the Player Health 
		PlayerHealth = (int)(healthBar.GetComponent<RectTransform>().localScale.x * 100); 

		// Time.timeScale is global, so normal speed is restored in case the previous scene was
		// left while paused at 0.
		Time.timeScale = 1;

		// Ads calls in this class run only when AdsFree is exactly "False". A missing key means no
		// ad calls at all.
		if (PlayerPrefs.GetString("AdsFree") == "False") {
			AdsManager.SharedObject().HideBanner();
		}

		// Analytics Codes...	
		if (Application.loadedLevel == 2) {
			// Build indices 2 to 9 are logged as levels 1 to 8. Any other index logs no screen.
			GA.LogScreen(new AppViewHitBuilder().SetScreenName("Level 1"));
		}
		if (Application.loadedLevel == 3) {
			GA.LogScreen(new AppViewHitBuilder().SetScreenName("Level 2"));
		}
		if (Application.loadedLevel == 4) {
			GA.LogScreen(new AppViewHitBuilder().SetScreenName("Level 3"));
		}
		if (Application.loadedLevel == 5) {
			GA.LogScreen(new AppViewHitBuilder().SetScreenName("Level 4"));
		}
		if (Application.loadedLevel == 6) {
			GA.LogScreen(new AppViewHitBuilder().SetScreenName("Level 5"));
		}
		if (Application.loadedLevel == 7) {
			GA.LogScreen(new AppViewHitBuilder().SetScreenName("Level 6"));
		}
		if (Application.loadedLevel == 8) {
			GA.LogScreen(new AppViewHitBuilder().SetScreenName("Level 7"));
		}
		if (Application.loadedLevel == 9) {
			GA.LogScreen(new AppViewHitBuilder().SetScreenName("Level 8"));
		}
		
	}
	
	void Update () {

		print ("EnemyKilled: " + enemyKilled);

		// The cast truncates, so a bar scale of 0.009 gives 0.9, which becomes 0 and ends the game
		// on the next check.
		PlayerHealth = (int)(healthBar.GetComponent<RectTransform>().localScale.x * 100); 	

		if (PlayerHealth <= 0) {
			isGameOver = true;
		}
	

		// While no EnemyRoot object remains, every frame schedules another AllEnemiesDead call 4
		// seconds later. The first of these calls sets the flag, and later ones set it again.
		if (GameObject.FindGameObjectsWithTag ("EnemyRoot").Length <= 0) {
			
			// GameObject.Find only returns active objects, so this hides the blood overlay only
			// while it is showing, before the end screens appear.
			if (GameObject.Find("OnScreenBloodEffect")) {
				GameObject.Find("OnScreenBloodEffect").SetActive(false);
			}

			Invoke("AllEnemiesDead", 4f);
		} 
		
	
		// Mission Accomplished
		if (isMissionComplete && isPause == false && isGameOver == false) {
			// Player input is turned off before the complete UI appears. This repeats on each
			// frame the branch runs.
			controlsScript.enabled = false;

			MissionComplete();
		}
		
		// Mission failed
		if (isGameOver && isPause == false && isMissionComplete == false) {
			controlsScript.enabled = false;
			MissionFailed();
			Destroy(GameObject.Find("LowHealthSound"));
		}
		
		// While the action camera renders, the gameplay HUD is hidden. It comes back only once
		// that camera is off and no pause or end state holds.
		if (ActionCameraGO) {
			if (ActionCameraGO.GetComponent<Camera>().enabled == true) {
				GamePlayCanvas.SetActive (false);		
			} else if (ActionCameraGO.GetComponent<Camera>().enabled == false && isPause == false && isMissionComplete == false && isGameOver == false ) {
				GamePlayCanvas.SetActive (true);
			}
		}
		// Pause Button functionality
		if (Input.GetKeyUp (KeyCode.Escape) && !isMissionComplete && !isGameOver) {
			// Escape toggles pause only while the action camera, if one exists, is not rendering.
			if (ActionCameraGO) {
					if (ActionCameraGO.GetComponent<Camera>().enabled == false) {
						PauseToggle ();			
					}
			} else {
				PauseToggle ();
			}
		}

		if (!isGameOver && !isMissionComplete && !isPause) {
			// Counters update only during live play. The enemy count is the number of EnemyRoot
			// objects, and bullets come from the saved TotalBullets.
			enemyCounterGO.GetComponent<Text>().text = "" + GameObject.FindGameObjectsWithTag ("EnemyRoot").Length;	
			bulletsCounterGO.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalBullets");	
		}

	}

	public void RestartButton() {
		// Resets time first, because a pause leaves timeScale at 0 and loading a scene does not
		// change it.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void NextButton() {
		// Loads the next scene by build index, so mission order depends on build order.
		Application.LoadLevel(Application.loadedLevel + 1);	
	}

	void OnGUI () {

	}

	void AllEnemiesDead() {

		// Called only through the delayed Invoke in Update.
		isMissionComplete = true;

	}


	public void TempGunChangerButton ()  {			
		// This switches off the slot before index (slot 10 after a wrap), switches on slot index,
		// then wraps the counter to 1 after 10. Because slot 10 is switched on before the wrap,
		// allGuns needs at least 11 entries.
		allGuns[indexOfCurrentGun == 1 ? 10 : indexOfCurrentGun - 1].SetActive(false);
		allGuns[indexOfCurrentGun].SetActive(true);
		indexOfCurrentGun++;
		if (indexOfCurrentGun > 10) {
			indexOfCurrentGun = 1;
		}
	}


	public void PauseToggle () {
		// Each call flips the state. Every panel, input and time setting below is derived from the
		// new value, so two calls restore play.
		isPause = !isPause;
		GamePlayCanvas.SetActive (!isPause);
		DialogueCanvas.SetActive (isPause);

		PauseMenu.SetActive (isPause);
		MissionFailedMenu.SetActive (!isPause);
		MissionCompleteMenu.SetActive (!isPause);

		// Input is disabled while paused, so nothing reaches the player script at timeScale 0.
		controlsScript.enabled = !isPause;

		if (isPause) {
			Time.timeScale = 0;
		} else if (!isPause) {
			Time.timeScale = 1;
		}
		// ActionCameraGO is null when the scene has no object named AS_ActionCamera, hence the
		// checks.
		if (ActionCameraGO) {
			ActionCameraGO.SetActive (!isPause);
		}

		// Analytics...
		if (isPause) {

				if (Application.loadedLevel == 2) {
					// Pause events carry value 3, completions 1 and failures 2. The label follows
					// the same index-to-mission mapping as Start.
					GA.LogEvent(new EventHitBuilder().SetEventCategory("GameStopped").SetEventAction("Paused")
						.SetEventLabel("Mission1Paused").SetEventValue(3));
				}
				if (Application.loadedLevel == 3) {
					GA.LogEvent(new EventHitBuilder().SetEventCategory("GameStopped").SetEventAction("Paused")
						.SetEventLabel("Mission2Paused").SetEventValue(3));
				}
				if (Application.loadedLevel == 4) {
					GA.LogEvent(new EventHitBuilder().SetEventCategory("GameStopped").SetEventAction("Paused")
						.SetEventLabel("Mission3Paused").SetEventValue(3));
				}
				if (Application.loadedLevel == 5) {
					GA.LogEvent(new EventHitBuilder().SetEventCategory("GameStopped").SetEventAction("Paused")
						.SetEventLabel("Mission4Paused").SetEventValue(3));
				}
				if (Application.loadedLevel == 6) {
					GA.LogEvent(new EventHitBuilder().SetEventCategory("GameStopped").SetEventAction("Paused")
						.SetEventLabel("Mission5Paused").SetEventValue(3));
				}
				if (Application.loadedLevel == 7) {
					GA.LogEvent(new EventHitBuilder().SetEventCategory("GameStopped").SetEventAction("Paused")
						.SetEventLabel("Mission6Paused").SetEventValue(3));
				}
				if (Application.loadedLevel == 8) {
					GA.LogEvent(new EventHitBuilder().SetEventCategory("GameStopped").SetEventAction("Paused")
						.SetEventLabel("Mission7Paused").SetEventValue(3));
				}
				if (Application.loadedLevel == 9) {
					GA.LogEvent(new EventHitBuilder().SetEventCategory("GameStopped").SetEventAction("Paused")
						.SetEventLabel("Mission8Paused").SetEventValue(3));
				}
		}

			
		if (isPause) {
			// On pausing, the click is played before global audio is paused. On resuming, it is
			// played after audio is unpaused.
			clickSound();
			if (ActionCameraGO) {
				ActionCameraGO.GetComponent<AudioListener>().enabled = false;
			}
			AudioListener.pause = true;
			// Ads are requested through Invoke with no delay rather than by a direct call.
			Invoke ("CallPauseAds", 0);
		} else {
			if (ActionCameraGO) {
				ActionCameraGO.GetComponent<AudioListener>().enabled = true;
			}
			AudioListener.pause = false;
			clickSound();
			if (PlayerPrefs.GetString("AdsFree") == "False") {
				AdsManager.SharedObject().HideBanner();
			}
		}
		
	}
	
	public void MissionComplete () {
		// Update calls this every frame while complete and unpaused, so the panel switches and
		// text writes repeat. The money, ad and level-clear steps are guarded.
		GamePlayCanvas.SetActive (!isMissionComplete);
		DialogueCanvas.SetActive (isMissionComplete);
		MissionCompleteMenu.SetActive (isMissionComplete);
		MissionFailedMenu.SetActive (!isMissionComplete);
		PauseMenu.SetActive (!isMissionComplete);

		if (ActionCameraGO) {
			ActionCameraGO.SetActive (!isMissionComplete);		
		}
		
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			GameObject.Find("MissionCongratsLine").GetComponent<AudioSource>().enabled = true;
			// Only when MusicOn is "True": MissionCongratsLine starts now and MissionCompleteSound
			// is enabled 4.2 seconds later.
			Invoke ("CompleteMusic", 4.2f);	
		}

		for (int i = 0 ; i < envSoundsGO.Length; i++) {
			envSoundsGO[i].GetComponent<AudioSource>().enabled = false;
		}

		MC_Calculations ();

		MC_enemyKilledText.GetComponent<Text>().text = " " + enemyKilled;
		// With 6 kills the panel shows a score of 120, 60 rewarded coins and the fixed 50 bonus.
		// MC_Calculations adds the same 60 plus 50 to TotalCash.
		MC_scoreText.GetComponent<Text>().text = " " + enemyKilled*20;
		MC_rewardedCoinsText.GetComponent<Text>().text = " " + enemyKilled * 10;
		MC_bonusCoinsText.GetComponent<Text>().text = " " + 50;

		// Looked up by name, so a LowHealthSound object must still exist when the mission
		// completes.
		GameObject.Find("LowHealthSound").GetComponent<AudioSource>().enabled = false;

		if(isMissionClearAds == true) {
			isMissionClearAds = false;
			// Scheduled once per round, 0.1 seconds after the first complete frame.
			Invoke("CallCompleteAds", 0.1f);
		}

		// The level's clear key and its analytics event are written on the first call only.
		if (MC_levelClearCalled == true) {
			return;
		}
		MC_levelClearCalled = true;
		
		if (Application.loadedLevel == 2) {
			// The clear key is written for build indices 2 to 9 only, as level1Clear through
			// level8Clear.
			PlayerPrefs.SetString("level1Clear", "true");
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionUnlocked")
				.SetEventLabel("Mission1Completed").SetEventValue(1));
		}
		if (Application.loadedLevel == 3) {
			PlayerPrefs.SetString("level2Clear", "true");
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionUnlocked")
				.SetEventLabel("Mission2Completed").SetEventValue(1));
		}
		if (Application.loadedLevel == 4) {
			PlayerPrefs.SetString("level3Clear", "true");
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionUnlocked")
				.SetEventLabel("Mission3Completed").SetEventValue(1));
		}
		if (Application.loadedLevel == 5) {
			PlayerPrefs.SetString("level4Clear", "true");
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionUnlocked")
				.SetEventLabel("Mission4Completed").SetEventValue(1));
		}
		if (Application.loadedLevel == 6) {
			PlayerPrefs.SetString("level5Clear", "true");
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionUnlocked")
				.SetEventLabel("Mission5Completed").SetEventValue(1));
		}
		if (Application.loadedLevel == 7) {
			PlayerPrefs.SetString("level6Clear", "true");
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionUnlocked")
				.SetEventLabel("Mission6Completed").SetEventValue(1));
		}
		if (Application.loadedLevel == 8) {
			PlayerPrefs.SetString("level7Clear", "true");
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionUnlocked")
				.SetEventLabel("Mission7Completed").SetEventValue(1));
		}
		if (Application.loadedLevel == 9) {
			PlayerPrefs.SetString("level8Clear", "true");
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionUnlocked")
				.SetEventLabel("Mission8Completed").SetEventValue(1));
		}
	}
	
	void CompleteMusic () {
	
		// Runs once per scheduled Invoke from MissionComplete.
		GameObject.Find("MissionCompleteSound").GetComponent<AudioSource>().enabled = true;
	}
	
	
	public void MissionFailed () {
		// These panels are hidden on every call. The failed menu itself is shown later by
		// missionFailedGUI.
		MissionCompleteMenu.SetActive (!isGameOver);
		GamePlayCanvas.SetActive(!isGameOver);
		if (ActionCameraGO) {
			ActionCameraGO.SetActive (!isGameOver);
		}
		// Cleared on every call, before the one-time guard.
		FPSInputController.firstFire = false;
		// Update calls this every frame while the game is over, so the gun, the failed menu and the
		// analytics event are set off on the first call only.
		if (Mfailed_hideGunCalled == true) {
			return;
		}
		Mfailed_hideGunCalled = true;
		// HideGun runs 0.35 seconds after the first failed frame and schedules missionFailedGUI
		// 3.5 seconds later, so the failed menu appears about 3.85 seconds after the game ends.
		Invoke ("HideGun", 0.35f);
		
		// Analytics
		
		if (Application.loadedLevel == 2) {
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionFailed")
				.SetEventLabel("Mission1Failed").SetEventValue(2));
		}
		if (Application.loadedLevel == 3) {
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionFailed")
				.SetEventLabel("Mission2Failed").SetEventValue(2));
		}
		if (Application.loadedLevel == 4) {
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionFailed")
				.SetEventLabel("Mission3Failed").SetEventValue(2));
		}
		if (Application.loadedLevel == 5) {
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionFailed")
				.SetEventLabel("Mission4Failed").SetEventValue(2));
		}
		if (Application.loadedLevel == 6) {
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionFailed")
				.SetEventLabel("Mission5Failed").SetEventValue(2));
		}
		if (Application.loadedLevel == 7) {
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionFailed")
				.SetEventLabel("Mission6Failed").SetEventValue(2));
		}
		if (Application.loadedLevel == 8) {
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionFailed")
				.SetEventLabel("Mission7Failed").SetEventValue(2));
		}
		if (Application.loadedLevel == 9) {
			GA.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("MissionFailed")
				.SetEventLabel("Mission8Failed").SetEventValue(2));
		}
	}
	
	
	//All Buttons on Mission Failed & Paused Menu goes here 
	
	public void ReplayClicked () {
		// Unlike RestartButton, this does not reset Time.timeScale; Start sets it to 1 in the
		// reloaded scene.
		clickSound();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void MenuClicked () {
		clickSound();
		// Loads by scene name rather than by build index.
		Application.LoadLevel("MissionSelection");
	}
		
	public void NextMission () {
		clickSound();
		// Same target as NextButton, with a click sound first.
		Application.LoadLevel(Application.loadedLevel + 1);
	}


	//-----------------------------------------------------------------------------
	// Methods 
	//-----------------------------------------------------------------------------
	
	public void HideGun () {
		// Get off the gun...

		if (GameObject.Find("M24_Gun")) {
			// Only an active M24_Gun can be found, so an already hidden gun is skipped.
			GameObject.Find("M24_Gun").SetActive(false);
		}

		if (isMissionFailedUnKilled == false) {
			// When the player was killed, the death camera shows. With isMissionFailedUnKilled
			// set, the heli camera shows if one is assigned; otherwise neither camera is shown.
			deathCamera.SetActive(true);
		} else if (isMissionFailedUnKilled == true && heliShowingCamera) {
			heliShowingCamera.SetActive(true);
		}

		Invoke("missionFailedGUI", 3.5f);

		if (lowHealthGO) {
			// lowHealthGO was found in Awake. Update destroys that object by name on failure, and
			// a destroyed Unity object tests false, so this check skips it.
			lowHealthGO.audio.enabled = false;
		}
	}
	
	public void clickSound() {
		
		//Sound on 
		if (PlayerPrefs.GetString("SoundOn") == "True") {
			// Plays on this object's AudioSource at twice the clip's normal volume scale.
			audio.PlayOneShot(buttonClick, 2.0f);
		}
	}

	// Other Methods
	public void CallPauseAds () {
		if (PlayerPrefs.GetString("AdsFree") == "False") {
			// A pause shows a banner and an interstitial. Resuming hides the banner again.
			AdsManager.SharedObject().ShowBanner();
			HZInterstitialAd.show("default");
		}
	}

	public void CallOverAds () {

		if (PlayerPrefs.GetString("AdsFree") == "False") {
			AdsManager.SharedObject().ShowBanner();
			// A failed mission shows a banner and a video ad, scheduled once by missionFailedGUI.
			AdsManager.SharedObject().ShowUnityADS();
		}
	}

	public void CallCompleteAds () {
		if (PlayerPrefs.GetString("AdsFree") == "False") {

			HZInterstitialAd.show("default");

		}
	}

	public void missionFailedGUI () {

		// Runs through HideGun's Invoke. It shows the dialogue canvas with only the failed menu,
		// then fills in the same figures as the complete panel but without the bonus.
		DialogueCanvas.SetActive (isGameOver);
		MissionCompleteMenu.SetActive (!isGameOver);
		MissionFailedMenu.SetActive (isGameOver);
		PauseMenu.SetActive (!isGameOver);

		Mfailed_Calculations ();

		Mfailed_enemyKilledText.GetComponent<Text>().text = " " + enemyKilled;
		Mfailed_scoreText.GetComponent<Text>().text = " " + enemyKilled*20;
		Mfailed_rewardedCoinsText.GetComponent<Text>().text = " " + enemyKilled * 10;

		// Scheduled once per round, 0.1 seconds after the failed panel appears.
		if(isDeathAds == true) {
			isDeathAds = false;
			Invoke("CallOverAds", 0.1f);
		}

	}

	void MC_Calculations () {
		// Worked example: 6 kills and a saved TotalCash of 200 give 200 + 60 + 50 = 310, which is
		// saved and shown.
		if(MC_calculationsCalled == false) {

			// Increment Total money..
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + ((enemyKilled * 10) + 50));
			MC_totalCoinsText.GetComponent<Text>().text = " " + PlayerPrefs.GetInt("TotalCash");
			MC_calculationsCalled = true;
		}
	}


	void Mfailed_Calculations () {
		// Worked example: 6 kills and a saved TotalCash of 200 give 260. No completion bonus is
		// added.
		if(Mfailed_calculationsCalled == false) {

			// Increment Total money..
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + ((enemyKilled * 10)));
			Mfailed_totalCoinsText.GetComponent<Text>().text = " " + PlayerPrefs.GetInt("TotalCash");
			Mfailed_calculationsCalled = true;
		}
	}

	public void IncreaseHealthBtn () {
		// Heals only when the bar's x scale is at most 0.85 and a kit is saved, so one step can
		// bring it to at most about 1.016. From 0.3 a kit gives 0.466 and uses one kit.
		if (healthBar.GetComponent<RectTransform>().localScale.x <= 0.85f && PlayerPrefs.GetInt("TotalHealthKits") > 0) {
			healthBar.GetComponent<RectTransform>().localScale += new Vector3(0.166f, 0, 0);
			PlayerPrefs.SetInt("TotalHealthKits", PlayerPrefs.GetInt("TotalHealthKits") - 1);
			noOfKits.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalHealthKits");

			// Above 0.38 the low-health sound is switched off. In the 0.3 example, 0.466 stops it.
			if (healthBar.GetComponent<RectTransform>().localScale.x > 0.38f) {
				lowHealthGO.audio.enabled = false;
			}
			
			// The button stops animating once health is above half or the kits run out. At 0.466
			// with kits left, it keeps animating.
			if (healthBar.GetComponent<RectTransform>().localScale.x > 0.5f || PlayerPrefs.GetInt("TotalHealthKits") <= 0) {
				healthIncreaserBtn.GetComponent<Animator>().enabled = false;
				// Color channels are floats where 1 is full, so these values give opaque white.
				healthIncreaserBtn.GetComponent<Image>().color = new Color (255, 255, 255, 255); 
			}
		}
	}
}
