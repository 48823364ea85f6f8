/*
 * Checks the level scenes' GameController and player UI: equipment and counters shown on load,
 * pause and escape handling, the mission complete and failed flows with their coin sums, health
 * kits, end-of-level buttons, firing and touch movement. Level writes sound, music, ads and 25
 * bullets to PlayerPrefs before loading, so each test starts from the same preferences. KillAll
 * destroys both Level1 enemies and runs a frame so the controller sees them gone. Ad and analytics
 * behaviour is checked through the strings recorded in Host.Calls.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Looked up on each use, so it stays valid after a scene reload.
	/// </summary>
	static GameController Controller { get { return Get<GameController> ("GameController"); } }
	static RectTransform HealthBar { get { return Get<RectTransform> ("HealthBar"); } }

	static void Level (int n = 1)
	{
		PlayerPrefs.SetString ("SoundOn", "True");
		PlayerPrefs.SetString ("MusicOn", "True");
		PlayerPrefs.SetString ("AdsFree", "False");
		// This 25 becomes the BulletsCounter's starting text.
		PlayerPrefs.SetInt ("TotalBullets", 25);
		Load ("Level" + n);
	}

	static void KillAll ()
	{
		Object.Destroy (Obj ("Enemy1"));
		Object.Destroy (Obj ("Enemy2"));
		Host.Frame ();
	}

	[Fact]
	public void Job15_StartShowsEquippedGunArmourKitsSoundsAndCounters ()
	{
		// Gun 2 maps to GunSlot9, and armour 3 shows the armour bar.
		PlayerPrefs.SetInt ("GunEquipped", 2);
		PlayerPrefs.SetInt ("ArmourEquipped", 3);
		PlayerPrefs.SetInt ("TotalHealthKits", 4);
		Level ();
		Assert.True (Active ("GunSlot9") && Active ("ArmourBarBG") && Active ("ArmourBarFG"));
		Assert.Equal ("4", Text ("HealthKitCount"));
		Assert.True (Active ("HealthKitButton"));
		Assert.True (Get<AudioSource> ("WindSound").enabled && Get<AudioSource> ("BirdsSound").enabled);
		Assert.Equal ("2", Text ("EnemiesCounter"));
		Assert.Equal ("25", Text ("BulletsCounter"));
		Assert.Contains ("Analytics: screen Level 1", Host.Calls);
	}

	[Fact]
	public void Job15_GunSlotPerGunEquippedAndArmourOnlyForItsLevels ()
	{
		// slots[gun] is the one GunSlot, of 0 to 10, expected active for that gun index; gun 0
		// shows GunSlot7.
		int[] slots = { 7, 4, 9, 3, 8 };
		for (int gun = 0; gun < 5; gun++) {
			PlayerPrefs.SetInt ("GunEquipped", gun);
			PlayerPrefs.SetInt ("ArmourEquipped", gun);
			Level ();
			for (int i = 0; i < 11; i++)
				Assert.Equal (i == slots [gun], Active ("GunSlot" + i));
			Assert.True (Active ("ArmourBarFG"));
		}
		// Armour 10 hides the armour bar, and SoundOn False disables the wind sound.
		PlayerPrefs.SetInt ("ArmourEquipped", 10);
		PlayerPrefs.SetString ("SoundOn", "False");
		Load ("Level1");
		Assert.False (Active ("ArmourBarFG"));
		Assert.False (Get<AudioSource> ("WindSound").enabled);
	}

	[Fact]
	public void Job16_EscapePausesAndResumes ()
	{
		Level ();
		Escape ();
		// Escape pauses: time scale 0, audio paused, pause menu instead of the gameplay canvas, ad
		// and analytics calls, player input off; a second Escape undoes each of these.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Active ("PauseMenu") && !Active ("GamePlayCanvas") && AudioListener.pause);
		Assert.True (!Active ("MissionFailedMenu") && !Active ("MissionCompleteMenu"));
		Assert.Contains ("Ads: ShowBanner", Host.Calls);
		Assert.Contains ("Ads: HZInterstitialAd.show default", Host.Calls);
		Assert.Contains ("Analytics: event GameStopped/Paused/Mission1Paused/3", Host.Calls);
		Assert.False (Get<FPSInputController> ("Player").enabled);
		Escape ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (!Active ("PauseMenu") && Active ("GamePlayCanvas") && !AudioListener.pause);
		Assert.True (Get<FPSInputController> ("Player").enabled);
	}

	[Fact]
	public void Job16_NoPauseWhileTheActionCameraRendersNorAfterTheEnd ()
	{
		Level ();
		// While the action camera renders, Escape must not pause and the gameplay canvas is
		// expected hidden.
		Get<Camera> ("AS_ActionCamera").enabled = true;
		Escape ();
		Assert.False (GameController.isPause);
		Assert.False (Active ("GamePlayCanvas"));
		Get<Camera> ("AS_ActionCamera").enabled = false;
		// After both enemies die and 4.2 s pass, Escape again neither pauses nor stops time.
		KillAll ();
		Host.Run (4.2f);
		Escape ();
		Assert.False (GameController.isPause);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Job17_MissionCompleteFourSecondsAfterTheLastEnemy ()
	{
		PlayerPrefs.SetInt ("TotalCash", 100);
		Level (3);
		// Three kills set directly; with TotalCash 100 the results show 3 kills, score 60, coins
		// 30 and bonus 50.
		Controller.enemyKilled = 3;
		KillAll ();
		// The complete menu must not appear at 3.9 s but must by 4.1 s.
		Host.Run (3.9f);
		Assert.False (Active ("MissionCompleteMenu"));
		Host.Run (0.2f);
		Assert.True (Active ("MissionCompleteMenu") && !Active ("GamePlayCanvas") && !Active ("PauseMenu"));
		Assert.Equal (" 3", Text ("MC_Kills"));
		Assert.Equal (" 60", Text ("MC_Score"));
		Assert.Equal (" 30", Text ("MC_Coins"));
		Assert.Equal (" 50", Text ("MC_Bonus"));
		Assert.Equal ("true", PlayerPrefs.GetString ("level3Clear"));
		Assert.Contains ("Analytics: event Achievement/MissionUnlocked/Mission3Completed/1", Host.Calls);
		// Five seconds later 100 + 30 coins + 50 bonus gives 180, and the ad and analytics event
		// have each fired only once.
		Host.Run (5);
		Assert.Equal (180, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (" 180", Text ("MC_TotalCoins"));
		Assert.Equal (1, Count ("Ads: HZInterstitialAd.show default"));
		Assert.Equal (1, Count ("Analytics: event Achievement/MissionUnlocked/Mission3Completed/1"));
		Assert.True (Get<AudioSource> ("MissionCompleteSound").enabled);
	}

	[Fact]
	public void Job18_MissionFailedWhenHealthRunsOut ()
	{
		PlayerPrefs.SetInt ("TotalCash", 100);
		Level ();
		// Two kills; with TotalCash 100 the failed screen shows 20 coins and the bank later reads
		// 120.
		Controller.enemyKilled = 2;
		FPSInputController.firstFire = true;
		// A zero-width health bar triggers failure on the next frame.
		HealthBar.localScale = new Vector3 (0, 1, 1);
		Host.Frame ();
		Assert.True (!Active ("GamePlayCanvas") && !FPSInputController.firstFire);
		Assert.False (Get<FPSInputController> ("Player").enabled);
		// By 0.4 s the gun is gone and the death camera is on; the failed menu waits until 3.9 s.
		Host.Run (0.4f);
		Assert.True (!Active ("M24_Gun") && Active ("DeathCamera"));
		Assert.False (Active ("MissionFailedMenu"));
		Host.Run (3.5f);
		Assert.True (Active ("MissionFailedMenu"));
		Assert.Equal (" 20", Text ("MF_Coins"));
		Host.Run (3);
		Assert.Equal (120, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (1, Count ("Ads: ShowUnityADS"));
		Assert.Equal (1, Count ("Analytics: event Achievement/MissionFailed/Mission1Failed/2"));
	}

	[Fact]
	public void Job18_FailedUnKilledShowsTheHelicopterCamera ()
	{
		Level ();
		// Sets the game-over and unkilled flags directly; 4 s later the heli camera is shown
		// instead of the death camera.
		GameController.isGameOver = true;
		GameController.isMissionFailedUnKilled = true;
		Host.Run (4);
		Assert.True (Active ("HeliCamera") && !Active ("DeathCamera") && Active ("MissionFailedMenu"));
	}

	[Fact]
	public void Job19_HealthKitRaisesTheBarWhileKitsLast ()
	{
		PlayerPrefs.SetInt ("TotalHealthKits", 2);
		Level ();
		// Each kit adds 0.166 to the bar's x scale: 0.3 to 0.466 to 0.632; a third press with no
		// kits leaves it unchanged.
		HealthBar.localScale = new Vector3 (0.3f, 1, 1);
		Get<AudioSource> ("LowHealthSound").enabled = true;
		// The kit button's animator stays on while kits remain and is off once they reach 0.
		Get<Animator> ("HealthKitButton").enabled = true;
		Press ("GameController", "IncreaseHealthBtn");
		Assert.Equal (0.466f, HealthBar.localScale.x, 3);
		Assert.Equal ("1", Text ("HealthKitCount"));
		Assert.False (Get<AudioSource> ("LowHealthSound").enabled);
		Assert.True (Get<Animator> ("HealthKitButton").enabled);
		Press ("GameController", "IncreaseHealthBtn");
		Assert.Equal (0.632f, HealthBar.localScale.x, 3);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalHealthKits"));
		Assert.False (Get<Animator> ("HealthKitButton").enabled);
		Press ("GameController", "IncreaseHealthBtn");
		Assert.Equal (0.632f, HealthBar.localScale.x, 3);

		PlayerPrefs.SetInt ("TotalHealthKits", 3);
		// At 0.86 a press leaves both the bar and the three kits unchanged.
		HealthBar.localScale = new Vector3 (0.86f, 1, 1);
		Press ("GameController", "IncreaseHealthBtn");
		Assert.Equal (0.86f, HealthBar.localScale.x, 3);
		Assert.Equal (3, PlayerPrefs.GetInt ("TotalHealthKits"));
	}

	[Fact]
	public void Job20_EndButtonsLoadTheirScenesAndGunChangerCycles ()
	{
		Level ();
		// Replay reloads the same scene, shown by the load counter rising by exactly 1.
		int loads = Host.loads;
		Press ("GameController", "ReplayClicked");
		Assert.True (SceneName == "Level1" && Host.loads == loads + 1);
		// NextMission and NextButton each advance one level number.
		Press ("GameController", "NextMission");
		Assert.Equal ("Level2", SceneName);
		Press ("GameController", "NextButton");
		Assert.Equal ("Level3", SceneName);
		// RestartButton while paused reloads Level3 with time scale back to 1.
		Escape ();
		Press ("GameController", "RestartButton");
		Assert.True (SceneName == "Level3" && Time.timeScale == 1);
		Press ("GameController", "MenuClicked");
		Assert.Equal ("MissionSelection", SceneName);

		Level ();
		// Each press activates the next GunSlot and hides the previous one; after GunSlot10 it
		// wraps to GunSlot1, not 0.
		for (int i = 1; i <= 10; i++) {
			Press ("GameController", "TempGunChangerButton");
			Assert.True (Active ("GunSlot" + i) && !Active ("GunSlot" + (i - 1)));
		}
		Press ("GameController", "TempGunChangerButton");
		Assert.True (Active ("GunSlot1") && !Active ("GunSlot0"));
	}

	[Fact]
	public void Job21_FireSetsFirstFireOnlyWhileTheControllerIsEnabled ()
	{
		Level ();
		Input.GiveButtonDown ("Fire1");
		Host.Frame ();
		Assert.True (FPSInputController.firstFire);
		// Loading a level clears firstFire, and with the controller disabled Fire1 leaves it
		// false.
		Load ("Level1");
		Assert.False (FPSInputController.firstFire);
		Get<FPSInputController> ("Player").enabled = false;
		Input.GiveButtonDown ("Fire1");
		Host.Frame ();
		Assert.False (FPSInputController.firstFire);
	}

	[Fact]
	public void Job22_HeldTouchZonesMoveThePlayerToTheirTargets ()
	{
		Level ();
		Transform player = Obj ("Player").transform;
		// A held touch at (1200, 320) moves the player right, about 0.5 in the first second and
		// stopping at x 2, with arrow, glow and movement sound on.
		Input.HoldTouch (1200, 320);
		Host.Run (1);
		Assert.Equal (0.5f, player.position.x, 1);
		Assert.True (Active ("RightArrow") && Active ("RightGlow"));
		Assert.True (Get<AudioSource> ("PlayerMovementSound").enabled);
		Host.Run (4);
		Assert.Equal (2, player.position.x);
		// Two frames after release the arrow and movement sound are off.
		Input.ReleaseTouches ();
		Host.Frame ();
		Host.Frame ();
		Assert.False (Active ("RightArrow"));
		Assert.False (Get<AudioSource> ("PlayerMovementSound").enabled);

		// While zoomed a touch at (120, 320) moves nothing; once unzoomed, 1 s takes the player
		// back 0.5 to x 1.5.
		Gun.gunIsZoomed = true;
		Input.HoldTouch (120, 320);
		Host.Run (1);
		Assert.Equal (2, player.position.x);
		Gun.gunIsZoomed = false;
		Host.Run (1);
		Assert.Equal (1.5f, player.position.x, 1);
	}
}
