/*
 * Checks the MainMenu scene's Menu handlers: first-run default preferences and the 5 s loading
 * screen, music and sound toggles that persist across an engine reset, info and quit dialogues
 * driven by Escape, share, store and play actions with their analytics, ad set-up at start, and
 * the first-launch checker panel. Preferences go to a temporary file through Host.UsePrefsFile so
 * persistence can be read back from disk.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void Job1_FirstRunWritesDefaultsAndShowsLoadingFor5Seconds ()
	{
		string file = Path.GetTempFileName ();
		Host.UsePrefsFile (file);
		Load ("MainMenu");
		Assert.Equal ("True", PlayerPrefs.GetString ("SoundOn"));
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal ("False", PlayerPrefs.GetString ("AdsFree"));
		Assert.True (PlayerPrefs.HasKey ("TotalCash"));
		// The prefs file holds each entry as key, type and value separated by tabs.
		Assert.Contains ("MusicOn\tstring\tTrue", File.ReadAllText (file));
		Assert.True (Active ("LoadingScreen") && !Active ("NormalCanvas"));
		Assert.True (Active ("SoundOnIcon") && !Active ("SoundOffIcon") && Active ("BGMusic"));
		// Loading lasts 5 s: the normal canvas is still off at 4.9 s and on by 5.1 s.
		Host.Run (4.9f);
		Assert.False (Active ("NormalCanvas"));
		Host.Run (0.2f);
		Assert.True (Active ("NormalCanvas") && !Active ("LoadingScreen"));

		// A second load opens straight on the normal canvas, and MusicOn False shows the off icon
		// and leaves BGMusic inactive.
		PlayerPrefs.SetString ("MusicOn", "False");
		Load ("MainMenu");
		Assert.True (Active ("NormalCanvas"));
		Assert.True (Active ("MusicOffIcon") && !Active ("MusicOnIcon") && !Active ("BGMusic"));
	}

	[Fact]
	public void Job2_TogglesFlipIconsSaveAndHoldAfterRestart ()
	{
		string file = Path.GetTempFileName ();
		Host.UsePrefsFile (file);
		Load ("MainMenu");
		Press ("Menu", "ToggleMusic");
		Press ("Menu", "ToggleSound");
		Assert.True (Active ("MusicOffIcon") && !Active ("MusicOnIcon") && !Active ("BGMusic"));
		Assert.True (Active ("SoundOffIcon") && !Active ("SoundOnIcon"));

		// Resets the engine and reads the same prefs file back, as a restart would.
		Host.Reset ();
		Scenes.Register ();
		Host.UsePrefsFile (file);
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		Load ("MainMenu");
		Assert.True (Active ("SoundOffIcon") && !Active ("BGMusic"));
		Press ("Menu", "ToggleMusic");
		Assert.True (Active ("BGMusic"));
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
	}

	[Fact]
	public void Job3_InfoAndQuitDialogues ()
	{
		// Marks the start as not the first, so the menu opens without the loading screen that
		// ignores Escape.
		menu.firstTimeGameStart = false;
		Load ("MainMenu");
		Press ("Menu", "InfoClicked");
		Assert.True (Active ("InformationCanvas") && !Active ("NormalCanvas"));
		// Escape closes Info first; from the normal canvas it opens the exit dialogue, and another
		// Escape closes it.
		Escape ();
		Assert.True (!Active ("InformationCanvas") && Active ("NormalCanvas") && !Active ("ExitDialogueCanvas"));
		Press ("Menu", "InfoClicked");
		Press ("Menu", "InfoBackPressed");
		Assert.True (!Active ("InformationCanvas") && Active ("NormalCanvas"));
		Escape ();
		Assert.True (Active ("ExitDialogueCanvas") && !Active ("NormalCanvas"));
		Escape ();
		Assert.True (!Active ("ExitDialogueCanvas") && Active ("NormalCanvas"));
		Escape ();
		Press ("Menu", "NoQuit");
		Assert.True (!Active ("ExitDialogueCanvas") && Active ("NormalCanvas"));
		Escape ();
		Assert.True (Active ("ExitDialogueCanvas"));
		// YesQuit must set Host.quit and record the quit analytics event.
		Press ("Menu", "YesQuit");
		Assert.True (Host.quit);
		Assert.Contains ("Analytics: event Quit/GameQuit/PlayerExitsGame/5", Host.Calls);
	}

	[Fact]
	public void Job3_EscapeIsIgnoredWhileLoading ()
	{
		Load ("MainMenu");
		// During the loading screen Escape opens nothing; after 5.1 s it opens the exit dialogue.
		Escape ();
		Assert.False (Active ("ExitDialogueCanvas"));
		Host.Run (5.1f);
		Escape ();
		Assert.True (Active ("ExitDialogueCanvas"));
	}

	[Fact]
	public void Job4_PlayStoreShareMoreAppsAndAnalytics ()
	{
		Load ("MainMenu");
		Assert.Contains ("Analytics: screen Main Menu", Host.Calls);
		Press ("Menu", "ShareClicked");
		// The single Share call must carry some text followed by an https link.
		Assert.Matches (@"^Share: \S.* https://\S+$", Assert.Single (Host.Calls, c => c.StartsWith ("Share: ")));
		Assert.Contains ("Analytics: event Click/ShareButtonClick/PlayerSharedGameLink/6", Host.Calls);
		Press ("Menu", "MoreAppsClicked");
		Assert.StartsWith ("Application.OpenURL https://", Assert.Single (Host.Calls, c => c.StartsWith ("Application.OpenURL ")));
		Assert.Contains ("Analytics: event Click/MoreAppsClick/PlayerOpensGameAccount/7", Host.Calls);
		Press ("Menu", "StoreBtnClicked");
		Assert.Equal ("Store", SceneName);
		Load ("MainMenu");
		// PlayClicked must reset imageCount to 1 and load MissionSelection.
		SelectionLevel.imageCount = 5;
		Press ("Menu", "PlayClicked");
		Assert.Equal ("MissionSelection", SceneName);
		Assert.Equal (1, SelectionLevel.imageCount);
	}

	[Fact]
	public void Job5_AdsAndStartInitializations ()
	{
		// State left over from a level must be reset by the menu's start: time scale 1, firstFire
		// false, audio unpaused.
		Time.timeScale = 0;
		FPSInputController.firstFire = true;
		AudioListener.pause = true;
		PlayerPrefs.SetString ("AdsFree", "False");
		Load ("MainMenu");
		Assert.Equal ("ADMOB_INTERSTITIAL_ID", AdsManager.SharedObject ().admobIntertitialID);
		// Ad initialisation must be the first recorded call.
		Assert.Equal ("Ads: Initialize ADMOB_INTERSTITIAL_ID UNITY_ADS_ID", Host.Calls [0]);
		Assert.True (Time.timeScale == 1 && !FPSInputController.firstFire && !AudioListener.pause);
		Assert.Contains ("Ads: HideBanner", Host.Calls);
		Assert.Contains ("Ads: HideAdmobInterstitial", Host.Calls);
		Press ("Menu", "callUnityAds");
		Press ("Menu", "AdmobInterstital");
		Assert.Contains ("Ads: ShowUnityADS", Host.Calls);
		Assert.Contains ("Ads: ShowAdmobInterstitial", Host.Calls);

		// With AdsFree True no HideBanner call is made on load.
		Host.Calls.Clear ();
		PlayerPrefs.SetString ("AdsFree", "True");
		Load ("MainMenu");
		Assert.DoesNotContain ("Ads: HideBanner", Host.Calls);
	}

	[Fact]
	public void Job6_CheckerShowsOnFirstLaunchOnly ()
	{
		Load ("MainMenu");
		Assert.True (Active ("FirstTimeCheckerPanel"));
		// FirstTimeChecker is destroyed between 1.9 and 2.1 s; on a second load the panel stays
		// hidden.
		Host.Run (1.9f);
		Assert.NotNull (Obj ("FirstTimeChecker"));
		Host.Run (0.2f);
		Assert.Null (Obj ("FirstTimeChecker"));
		Load ("MainMenu");
		Assert.False (Active ("FirstTimeCheckerPanel"));
		Assert.Null (Obj ("FirstTimeChecker"));
	}
}
