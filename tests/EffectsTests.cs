/*
 * Tests that drive game scripts and read back what they change. Each fact either loads Level1
 * through Hit or builds a scene with Scene and Make, advances it with Host.Run, Host.Frame or
 * Until, and then checks bar scales, label text, active flags, transforms, time scale, GUI alpha,
 * tag counts and the clip names an AudioSource recorded. Static flags on GameController and
 * FPSInputController are set directly between steps to pause the game or mark the first shot.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scenes;

public class EffectsTests : Play
{
	/// <summary>
	/// The assertions treat an x scale of 1 as a full bar and 0 as an empty one.
	/// </summary>
	static float Health { get { return Obj ("HealthBar").transform.localScale.x; } }
	static float Armour { get { return Obj ("ArmourBarFG").transform.localScale.x; } }

	// A level whose hit overlay the enemies have just switched on.
	static OnscreenBlood Hit (int armour)
	{
		// The prefs go in before Load so they are in place while Level1 starts; ArmourEquipped
		// picks the row of the step and hit tables in the next test.
		PlayerPrefs.SetString ("SoundOn", "True");
		PlayerPrefs.SetInt ("ArmourEquipped", armour);
		PlayerPrefs.SetInt ("TotalHealthKits", 2);
		Load ("Level1");
		Obj ("OnScreenBloodEffect").SetActive (true);
		return Get<OnscreenBlood> ("OnScreenBloodEffect");
	}

	[Fact]
	public void Job31_HitsTakeArmourFirstThenHealthUntilTheMissionFails ()
	{
		OnscreenBlood blood = Hit (1);
		Host.Run (0.6f);
		// Armour level 1 takes 0.25 a hit, so one hit leaves 0.75 and the label shows 3 hits still
		// left.
		Assert.Equal (0.75f, Armour, 3);
		Assert.Equal ("3", Text ("ArmourHitsText"));
		Assert.True (Get<shakerJS> ("FPSmain").shake > 0.2f);
		Assert.Equal (new[] { "VestGetHit" }, blood.audio.played);
		// Three more hits take 0.75 to 0 while health stays full; after that each hit takes 0.166
		// of health, so 1 becomes 0.834.
		Host.Run (6);
		Assert.Equal (0, Armour, 3);
		Assert.Equal (1, Health);
		Host.Run (3);
		Assert.Equal (0.834f, Health, 3);
		Assert.Contains ("PlayerGetHit", blood.audio.played);

		blood = Hit (10);
		Host.Run (0.6f);
		Assert.Equal (0.834f, Health, 3);
		Host.Run (4);
		Assert.False (Get<AudioSource> ("LowHealthSound").enabled);
		Assert.True (Get<Animator> ("HealthKitButton").enabled);
		Host.Run (2);
		// Three further 0.166 steps give 0.834 - 0.498 = 0.336, low enough for LowHealthSound to
		// come on.
		Assert.Equal (0.336f, Health, 3);
		Assert.True (Get<AudioSource> ("LowHealthSound").enabled);
		Until (() => Active ("MissionFailedMenu"), 20);
		Assert.True (Health < 0.01f && GameController.isGameOver);
	}

	[Fact]
	public void Job31_EachArmourLevelHasItsHitsAndStep ()
	{
		// The index is the armour level: the first hit leaves 1 - step, and the label shows 1/step
		// - 1 hits. For example, 0.25 is four hits to empty, one is taken, and 3 are left. Levels
		// 2 and 3 share a row.
		float[] step = { 0.333f, 0.25f, 0.2f, 0.2f, 0.166f };
		int[] hits = { 2, 3, 4, 4, 5 };
		for (int level = 0; level < 5; level++) {
			Hit (level);
			Host.Run (0.6f);
			Assert.Equal (1 - step [level], Armour, 3);
			Assert.Equal ("" + hits [level], Text ("ArmourHitsText"));
			Assert.Equal (1, Health);
		}
	}

	[Fact]
	public void Job31_TankDogAndFadingOverlays ()
	{
		OnscreenBlood blood = Hit (2);
		// Each flag is set while the overlay is off and then switched on again, so the hit that
		// switching on begins already sees the flag.
		Obj ("OnScreenBloodEffect").SetActive (false);
		blood.isTank = true;
		blood.isShowMeAgainNagain = false;
		Obj ("OnScreenBloodEffect").SetActive (true);
		Host.Frame ();
		Assert.True (Health == 0 && Armour == 0);

		blood = Hit (2);
		Obj ("OnScreenBloodEffect").SetActive (false);
		blood.isDogAttacking = true;
		blood.dog = Make ("Dog");
		Obj ("OnScreenBloodEffect").SetActive (true);
		// While the dog attacks, armour stays full; once the dog object is gone, the overlay
		// object is gone within 0.1.
		Host.Run (3);
		Assert.Equal (1, Armour);
		Object.Destroy (Obj ("Dog"));
		Host.Run (0.1f);
		Assert.Null (Obj ("OnScreenBloodEffect"));

		blood = Hit (2);
		Obj ("OnScreenBloodEffect").SetActive (false);
		blood.isDestroyMe = true;
		Obj ("OnScreenBloodEffect").SetActive (true);
		// With isDestroyMe the overlay outlasts 2.9 but not 3.1.
		Host.Run (2.9f);
		Assert.NotNull (Obj ("OnScreenBloodEffect"));
		Host.Run (0.2f);
		Assert.Null (Obj ("OnScreenBloodEffect"));
	}

	[Fact]
	public void Job32_DecreaserStartsAfterTheFirstShotAndShakerJitters ()
	{
		Scene (() => {
			Make ("Starter").AddComponent<startDecreasingHealth> ().decreaser = Make ("Decreaser", false);
			Make ("Cam").AddComponent<shakerJS> ().shake = 0.5f;
			Make ("Soldier").tag = "EnemyRoot";
		});
		// With shake 0.5 the camera's local z first jitters inside ±0.7, then is back at zero 0.3
		// later.
		Host.Run (0.3f);
		float z = Obj ("Cam").transform.localPosition.z;
		Assert.True (z != 0 && z >= -0.7f && z <= 0.7f);
		Host.Run (0.3f);
		Assert.Equal (Vector3.zero, Obj ("Cam").transform.localPosition);
		// Destroying the only EnemyRoot object zeroes shake and recentres the camera even after
		// shake is raised to 1.
		Get<shakerJS> ("Cam").shake = 1;
		Object.Destroy (Obj ("Soldier"));
		Host.Run (0.1f);
		Assert.True (Obj ("Cam").transform.localPosition == Vector3.zero && Get<shakerJS> ("Cam").shake == 0);

		Assert.False (Active ("Decreaser"));
		// The decreaser waits for the static first-shot flag and comes on between 1.9 and 2.1
		// after it is set; Starter is destroyed about 2 later.
		FPSInputController.firstFire = true;
		Host.Run (1.9f);
		Assert.False (Active ("Decreaser"));
		Host.Run (0.2f);
		Assert.True (Active ("Decreaser"));
		Assert.NotNull (Obj ("Starter"));
		Host.Run (2);
		Assert.Null (Obj ("Starter"));
	}

	[Fact]
	public void Job33_ActionCameraFollowsTheBulletAndTheListenerFollowsTheCamera ()
	{
		Scene (() => {
			Make ("AS_Bullet(Clone)").transform.position = new Vector3 (0, 2, 0);
			GameObject cam = Make ("ActionCam", true, null, typeof(Camera), typeof(AudioListener));
			cam.AddComponent<ActionCameraNew> ().z = 2;
			cam.AddComponent<OnlyForActionCameraNew> ();
		});
		Host.Run (4);
		Vector3 p = Obj ("ActionCam").transform.position;
		// After 4, the camera sits 5 above and 8 behind the bullet at (0, 2, 0). Moving the bullet
		// to z 20 puts the camera at z 12 within one frame, so it keeps the 8 behind.
		Assert.True (Vector3.Distance (p, new Vector3 (0, 7, -8)) < 0.01f, "" + p);
		Obj ("AS_Bullet(Clone)").transform.position = new Vector3 (0, 2, 20);
		Host.Frame ();
		Assert.Equal (12, Obj ("ActionCam").transform.position.z, 2);
		Assert.True (Get<AudioListener> ("ActionCam").enabled);
		Get<Camera> ("ActionCam").enabled = false;
		Host.Frame ();
		Assert.False (Get<AudioListener> ("ActionCam").enabled);
	}

	[Fact]
	public void Job34_KillCameraSlowsAtFullHalfAndLastEnemyAndFollowersTrackTheirTargets ()
	{
		Scene (() => {
			for (int i = 0; i < 4; i++)
				Make ("Soldier" + i).tag = "EnemyRoot";
			Make ("KillCam", true, null, typeof(Camera)).AddComponent<SmoothLookAt> ();
			Get<Camera> ("KillCam").enabled = false;
		});
		Host.Run (0.6f);
		// The index is kills so far. With 4, 3, 2 and 1 soldiers left, only 3 keeps normal speed,
		// so full, half and last enemy each slow time to 0.3 and turn KillCam on.
		bool[] slow = { true, false, true, true };
		for (int killed = 0; killed < 4; killed++) {
			if (killed > 0)
				Object.Destroy (Obj ("Soldier" + killed));
			Host.Run (0.1f);
			// Destroying the blood clone puts time scale back to 1 and KillCam off within two
			// frames.
			Make ("WhiteBlood(Clone)").transform.position = new Vector3 (10, 0, 0);
			Host.Run (0.5f);
			Assert.Equal (slow [killed], Get<Camera> ("KillCam").enabled);
			Assert.Equal (slow [killed] ? 0.3f : 1, Time.timeScale);
			Object.Destroy (Obj ("WhiteBlood(Clone)"));
			Host.Frame ();
			Host.Frame ();
			Assert.True (Time.timeScale == 1 && !Get<Camera> ("KillCam").enabled);
		}
		// A yaw near 90 degrees faces +x, toward where the blood was placed.
		Assert.InRange (Obj ("KillCam").transform.eulerAngles.y, 89, 91);

		Scene (() => {
			Make ("Target").transform.position = new Vector3 (0, 2, 0);
			Obj ("Target").transform.eulerAngles = new Vector3 (0, 90, 0);
			Make ("Follower").AddComponent<SmoothFollow> ().target = Obj ("Target").transform;
			Make ("WhiteBlood(Clone)");
			Make ("BloodCam", true, null, typeof(Camera)).AddComponent<SmoothFollow_New> ();
		});
		Host.Run (4);
		// After its 90 degree yaw the target faces +x, so (-10, 7, 0) is 10 behind and 5 above it.
		Assert.True (Vector3.Distance (Obj ("Follower").transform.position, new Vector3 (-10, 7, 0)) < 0.05f);
		Assert.InRange (Get<SmoothFollow_New> ("BloodCam").height, 7.3f, 7.5f);
		Get<Camera> ("BloodCam").enabled = false;
		Host.Frame ();
		Assert.Equal (1.5f, Get<SmoothFollow_New> ("BloodCam").height);
	}

	[Fact]
	public void Job35_CamRotateCirclesItsTarget ()
	{
		Scene (() => {
			Make ("Statue").transform.position = new Vector3 (5, 0, 5);
			Make ("Orbit").transform.position = new Vector3 (0, 3, 0);
			Get<Transform> ("Orbit").gameObject.AddComponent<CamRotate> ().target = Obj ("Statue").transform;
		});
		Host.Run (1.3f);
		Vector3 p = Obj ("Orbit").transform.position;
		// Time.time is the angle in radians. At 1.3, sin is about 0.964 and cos about 0.267, so
		// the orbit is near (7.891, 3, 5.802): radius 3 around the statue, at its own height.
		Assert.Equal (5 + Mathf.Sin (Time.time) * 3, p.x, 3);
		Assert.Equal (5 + Mathf.Cos (Time.time) * 3, p.z, 3);
		Assert.Equal (3, p.y);
	}

	[Fact]
	public void Job36_TypersTypeTheirSentencesAndHideTheCanvas ()
	{
		Scene (() => {
			var typer = Make ("Typer").AddComponent<TyperEffect> ();
			typer.AllText = Label ("Briefing");
			typer.canvas = Make ("BriefingCanvas");
		});
		var seen = new List<string> ();
		string last = "The enemy isn't aware of your presence so take your first shot carefully. Good Luck!";
		Until (() => {
			if (seen.Count == 0 || seen [seen.Count - 1] != Text ("Briefing"))
				seen.Add (Text ("Briefing"));
			return Text ("Briefing") == last;
		}, 200);
		Assert.Equal ("O", seen [0]);
		int first = seen.IndexOf ("Officer, you are going to approach the area from the north. In this mission north side security post of the enemy camp has to be cleared for an easy security breach.");
		// After a full sentence the label restarts, so the next entries are only the first
		// character of the following sentence: a space, then later "T".
		Assert.Equal (" ", seen [first + 1]);
		int second = seen.IndexOf (" Two guards standing and talking to each other, One sitting on ground busy in work, One standing back towards sniper, & One patrolling at small distance.");
		Assert.Equal ("T", seen [second + 1]);
		Host.Run (0.9f);
		Assert.True (Active ("BriefingCanvas"));
		Host.Run (0.2f);
		Assert.False (Active ("BriefingCanvas"));

		PlayerPrefs.SetString ("SoundOn", "True");
		PlayerPrefs.SetString ("MusicOn", "True");
		Scene (() => {
			var typer = Make ("Typer3").AddComponent<TyperEffectLevel3> ();
			typer.message1 = "Go";
			typer.message2 = "Up";
			typer.message3 = "Now";
			typer.giveControlTimer = 2;
			typer.AllText = Label ("Orders");
			typer.canvas = Make ("OrdersCanvas");
			typer.TypingSoundGO = Make ("TypingSound", false);
			typer.MusicBGBinocularAnim = Make ("BinocularMusic", false);
		});
		// Here 0.3 in, "Go" is fully shown with the typing sound off. 1.3 in, "Up" is being typed
		// with the typing sound and binocular music on. The canvas hides between 1.9 and 2.1 after
		// "Now", which matches giveControlTimer 2.
		Host.Run (0.3f);
		Assert.True (Text ("Orders") == "Go" && !Active ("TypingSound"));
		Host.Run (1);
		Assert.True (Text ("Orders") == "U" && Active ("TypingSound") && Active ("BinocularMusic"));
		Until (() => Text ("Orders") == "Now");
		Assert.False (Active ("TypingSound"));
		Host.Run (1.9f);
		Assert.True (Active ("OrdersCanvas"));
		Host.Run (0.2f);
		Assert.False (Active ("OrdersCanvas"));
	}

	[Fact]
	public void Job37_ThunderEffectsAndFades ()
	{
		Scene (() => {
			var thunder = Make ("Sky").AddComponent<ThunderingEffects> ();
			thunder.thunderPrefabSmall = Host.Prefab ("SmallThunder");
			thunder.thunderPrefabBig = Host.Prefab ("BigThunder");
			thunder.thunderPrefabSmall.tag = thunder.thunderPrefabBig.tag = "Thunder";
			thunder.thunderPos = new[] { Make ("Cloud1"), Make ("Cloud2") };
			thunder.repeatAfter = 5;
			var hideOut = Make ("HideOut").AddComponent<PlayerHideOutEffects> ();
			hideOut.AllEffects = new[] { Host.Prefab ("Smoke") };
			hideOut.AllEffects [0].tag = "Smoke";
			hideOut.effectPositions = new[] { Make ("Vent") };
			hideOut.minTimeInterval = hideOut.maxTimeInterval = 1;
			Make ("Fader").AddComponent<FadeInOut> ().isFadeOut = true;
		});
		Host.Run (1);
		// The fader's alpha is near 0.3 after 1 and 0.8 at 6.8; later, fadeOut brings it to about
		// 0.5 one second after it is called.
		Assert.Equal (0.3f, GUI.color.a, 1);
		Host.Run (5.8f);
		Assert.Equal (0.8f, GUI.color.a, 2);
		// With repeatAfter 5, there is no thunder at 6.8, one by 7.1 and a second by 12.1.
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Thunder"));
		Host.Run (0.3f);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Thunder"));
		Host.Run (5);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Thunder").Length);
		// With a 1 second interval there are 12 smoke objects by 12.1, and still 12 after 2 paused
		// and 2 unpaused.
		Assert.Equal (12, GameObject.FindGameObjectsWithTag ("Smoke").Length);
		GameController.isPause = true;
		Host.Run (2);
		GameController.isPause = false;
		Host.Run (2);
		Assert.Equal (12, GameObject.FindGameObjectsWithTag ("Smoke").Length);
		Get<FadeInOut> ("Fader").fadeOut ();
		Host.Run (1);
		Assert.Equal (0.5f, GUI.color.a, 1);
	}

	[Fact]
	public void Job38_SpinnersScalersCountersAndTheNamePrinter ()
	{
		Scene (() => {
			Make ("Tyre").AddComponent<TyreRotator> ();
			Make ("Player").transform.position = new Vector3 (0, 0, 20);
			Make ("Indicator").AddComponent<TargetIndicatorScript> ().Speed = 90;
			Make ("Ring").AddComponent<size> ();
			Make ("Score").AddComponent<deleteme> ();
			var printer = Make ("Printer").AddComponent<testing1> ();
			printer.deadBody = Make ("Heli").transform;
			Make ("commanche_propeller", true, Obj ("Heli"));
		});
		// Checked before any run, so the tyre's pitch and the printer's "name" plus child-name
		// line are in place once Scene returns.
		Assert.Equal (50, Obj ("Tyre").transform.eulerAngles.x, 2);
		Assert.Contains ("namecommanche_propeller", Host.Log);
		Host.Run (1);
		// After 1, the indicator with Speed 90 has shrunk to 0.9 and turned to 91.8 on z, and the
		// counter has reached 10 and drawn it as a label.
		Assert.Equal (0.9f, Obj ("Indicator").transform.localScale.x, 3);
		Assert.Equal (91.8f, Obj ("Indicator").transform.eulerAngles.z, 1);
		Assert.Equal (10, Get<deleteme> ("Score").score);
		Assert.Contains ("10", Host.Labels);
		// The ring is at 1.102 on x and z after 1, and at 2 by 13.
		Assert.Equal (new Vector3 (1.102f, 0, 1.102f), Obj ("Ring").transform.localScale);
		Host.Run (12);
		Assert.InRange (Obj ("Ring").transform.localScale.x, 2, 2.01f);
	}
}
