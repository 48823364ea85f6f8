/*
 * Drives the enemy, vehicle, turret, helicopter and spawner behaviours through simulated frames
 * and checks their animations, positions, sounds and game-over flags against timed expectations.
 * Each test either loads Level1 or builds a small scene inside a lambda passed to Scene, then
 * advances time with Host.Run, Host.Frame or Until, which returns the seconds it waited. Distance,
 * Fire and Attacker keep set-up short, and Attacker wires a MobileAttackEnemyAI with its clips,
 * sound, muzzle flash and attack points. Tests that count shot sounds set the SoundOn preference
 * to True before loading.
 */
using Math = System.Math;
using UnityEngine;
using Xunit;
using static Scenes;

public class EnemyTests : Play
{
	/// <summary>
	/// Straight-line distance between two named objects' positions; the tests treat 3 units or less
	/// as having arrived at a point.
	/// </summary>
	static float Distance (string a, string b) { return Vector3.Distance (Obj (a).transform.position, Obj (b).transform.position); }

	static void Fire ()
	{
		// Gives Fire1 for one frame; the Job24 tests use this as the player's first shot, which
		// starts the enemies' reactions.
		Input.GiveButtonDown ("Fire1");
		Host.Frame ();
	}

	[Fact]
	public void Job23_PatrolWalksPausesWholeSecondsAtEachWaypointThenGoesOn ()
	{
		Load ("Level1");
		Host.Run (1);
		Assert.True (Get<Animation> ("Enemy2").IsPlaying ("Walk"));
		// Waits, up to Until's default of 30 s, for Enemy2 to come within 3 units of its first
		// waypoint; Until fails the test if it never arrives.
		Until (() => Distance ("Enemy2", "Waypoint1") <= 3);
		Vector3 stop = Obj ("Enemy2").transform.position;
		// Until returns the seconds from this frame until the enemy leaves its stop, and fails if
		// it is still there after 4 s.
		float waited = Until (() => Obj ("Enemy2").transform.position != stop, 4);
		// The pause must exceed 0.9 s and lie within 0.1 s of a whole number: 2.04 passes, 1.5
		// fails.
		Assert.True (waited > 0.9f && Math.Abs (waited - Math.Round (waited)) < 0.1f, "waited " + waited);
		Until (() => Distance ("Enemy2", "Waypoint2") <= 3);

		// A second scene with one patroller and a single post 10 units along x, checking what it
		// plays after reaching its only destination.
		Scene (() => {
			Make ("Player");
			EnemypetrolAI e = Enemy ("Patroller", Vector3.zero, null);
			e.AllDestinations = new[] { Make ("Post").transform };
			e.AllDestinations [0].position = new Vector3 (10, 0, 0);
		});
		Host.Run (1);
		Assert.True (Get<Animation> ("Patroller").IsPlaying ("Walk"));
		Until (() => Distance ("Patroller", "Post") <= 3);
		// One more frame after arrival before checking that Walk has given way to Idle or
		// LookAround.
		Host.Frame ();
		Animation a = Get<Animation> ("Patroller");
		Assert.True ((a.IsPlaying ("Idle") || a.IsPlaying ("LookAround")) && !a.IsPlaying ("Walk"));
	}

	[Fact]
	public void Job24_AfterTheFirstShotStaticEnemyTurnsAndFiresMobileOneRunsToFirePos ()
	{
		PlayerPrefs.SetString ("SoundOn", "True");
		Load ("Level1");
		Fire ();
		Host.Run (1);
		GameObject e1 = Obj ("Enemy1");
		Assert.True (e1.animation.IsPlaying ("Fire") && Active ("Enemy1FireEffect"));
		Assert.Single (e1.audio.played);
		// After the shot Enemy1 is expected to have turned to a yaw between 179 and 181 degrees
		// and to be firing.
		Assert.InRange (e1.transform.eulerAngles.y, 179, 181);
		Assert.True (Get<Animation> ("Enemy2").IsPlaying ("Run"));
		// A second shot sound must be recorded 1.6 s after the first shot.
		Host.Run (0.6f);
		Assert.Equal (2, e1.audio.played.Count);
		// The blood effect must still be off 4.8 s after the shot and on by 5.1 s, by which time
		// Enemy2 stands at FirePos and fires.
		Host.Run (3.2f);
		Assert.False (Active ("OnScreenBloodEffect"));
		Host.Run (0.3f);
		Assert.True (Active ("OnScreenBloodEffect"));
		Assert.True (Distance ("Enemy2", "FirePos") <= 3);
		Assert.True (Get<Animation> ("Enemy2").IsPlaying ("Fire") && Active ("Enemy2FireEffect"));
	}

	[Fact]
	public void Job24_SitStandEnemySquatsThenFires ()
	{
		Load ("Level1");
		// Switches Enemy2 to its sit-stand mode before the shot that sets it running.
		Get<EnemypetrolAI> ("Enemy2").isSitStandEnemy = true;
		Fire ();
		Until (() => Distance ("Enemy2", "FirePos") <= 3);
		Animation a = Get<Animation> ("Enemy2");
		// After arriving, at 4.2 s it squats with no flash, by 5.2 s it fires, and by 6.2 s it is
		// back in the squat.
		Host.Run (4.2f);
		Assert.True (a.IsPlaying ("mp40LookingAroundSquat") && !Active ("Enemy2FireEffect"));
		Host.Run (1);
		Assert.True (a.IsPlaying ("Fire") && Active ("Enemy2FireEffect"));
		Host.Run (1);
		Assert.True (a.IsPlaying ("mp40LookingAroundSquat"));
	}

	/// <summary>
	/// Builds a MobileAttackEnemyAI on a new object with agent, animation and audio, Run and Attack
	/// clips, a 0.03 s play-once HitFromFront clip, a Shot sound and an inactive child flash named
	/// after the object.
	/// </summary>
	static MobileAttackEnemyAI Attacker (string name, Vector3 position, params GameObject[] points)
	{
		GameObject g = Make (name, true, null, typeof(NavMeshAgent), typeof(Animation), typeof(AudioSource));
		g.transform.position = position;
		var ai = g.AddComponent<MobileAttackEnemyAI> ();
		ai.runAnim = Anim (g.animation, "Run");
		ai.AttackAnimations = new[] { Anim (g.animation, "Attack") };
		Anim (g.animation, "HitFromFront", 0.03f, WrapMode.Once);
		ai.fireSound = Clip ("Shot");
		ai.myFireEffect = Make (name + "Flash", false, g);
		ai.attackPoints = points;
		// Least and most delays are both 100, so the delay at each point has no random range.
		ai.AttackPointLeastDelay = ai.AttackPointMostDelay = 100;
		return ai;
	}

	[Fact]
	public void Job25_AttackerRunsToPointsAttacksAndLeavesWhenHit ()
	{
		PlayerPrefs.SetString ("SoundOn", "True");
		Scene (() => {
			Make ("Player");
			GameObject a = Make ("PointA"), b = Make ("PointB"), c = Make ("PointC");
			a.transform.position = new Vector3 (10, 0, 20);
			b.transform.position = new Vector3 (-10, 0, 20);
			c.transform.position = new Vector3 (0, 0, -20);
			// Attacker follows PointA then PointB in order; Rover has a single point at z -20,
			// behind its start.
			Attacker ("Attacker", new Vector3 (0, 0, 20), a, b).isLinearPathFollow = true;
			Attacker ("Rover", new Vector3 (0, 0, -10), c);
		});
		Host.Run (1);
		Assert.True (Get<Animation> ("Attacker").IsPlaying ("Run"));
		Until (() => Distance ("Attacker", "PointA") <= 3);
		Host.Run (1);
		GameObject attacker = Obj ("Attacker");
		Assert.True (attacker.animation.IsPlaying ("Attack") && Active ("AttackerFlash"));
		Assert.Single (attacker.audio.played);
		// At PointA the attacker is expected to face a yaw between 198 and 201 degrees while
		// attacking.
		Assert.InRange (attacker.transform.eulerAngles.y, 198, 201);
		Assert.True (Get<Animation> ("Rover").IsPlaying ("Attack") && Active ("RoverFlash"));

		// Playing HitFromFront simulates a hit; 0.4 s later the attacker is still at PointA, then
		// it must reach PointB and be attacking within 0.1 s of arriving.
		attacker.animation.Play ("HitFromFront", PlayMode.StopAll);
		Host.Run (0.4f);
		Assert.True (Distance ("Attacker", "PointA") <= 3);
		Until (() => Distance ("Attacker", "PointB") <= 3);
		Host.Run (0.1f);
		Assert.True (attacker.animation.IsPlaying ("Attack") && Active ("AttackerFlash"));
	}

	[Fact]
	public void Job26_VehicleDrivesAndWaitsWholeSecondsAtEachDestination ()
	{
		Scene (() => {
			Make ("Player");
			var v = Make ("Truck", true, null, typeof(NavMeshAgent)).AddComponent<VehiclesAi> ();
			v.AllDestinations = new[] { Make ("East").transform, Make ("West").transform };
			v.AllDestinations [0].position = new Vector3 (10, 0, 0);
			v.AllDestinations [1].position = new Vector3 (-10, 0, 0);
			// Waits at each destination are drawn between 2 and 3; the check below only requires
			// more than 1.9 s and a near-whole number.
			v.patrolPointLeastDelay = 2;
			v.patrolPointMostDelay = 3;
			// A static vehicle with no destinations is added, so its run must also log no
			// exception.
			Make ("Parked", true, null, typeof(NavMeshAgent)).AddComponent<VehiclesAi> ().isStaticEnemy = true;
		});
		Host.Run (0.5f);
		// Half a second in, the truck must have left the origin.
		Assert.NotEqual (Vector3.zero, Obj ("Truck").transform.position);
		Until (() => Distance ("Truck", "East") <= 3 || Distance ("Truck", "West") <= 3);
		// One frame after arrival, so the position sampled as the stop is taken after it has
		// halted.
		Host.Frame ();
		Vector3 stop = Obj ("Truck").transform.position;
		float waited = Until (() => Obj ("Truck").transform.position != stop, 30);
		Assert.True (waited > 1.9f && Math.Abs (waited - Math.Round (waited)) < 0.1f, "waited " + waited);
		Assert.DoesNotContain (Host.Log, line => line.Contains ("Exception"));
	}

	[Fact]
	public void Job27_ReplacementsComeInOnceTheirSlotsEnemyIsGone ()
	{
		Scene (() => {
			var enabler = Make ("Enabler").AddComponent<NewEnemyActivator> ();
			enabler.activationAfterDeath = true;
			enabler.enemyToBeReplaced = new[] { Make ("Old1"), Make ("Old2") };
			// New1 is a disabled static patroller that is to be enabled, not activated, when Old1
			// goes; New3 and New4 start inactive and rely on SetActiveTrue.
			EnemypetrolAI fresh = Enemy ("New1", Vector3.zero, null);
			fresh.isStaticEnemy = true;
			fresh.enabled = false;
			enabler.replaceWithEnemy = new[] { fresh.gameObject, Make ("New2") };
			var activator = Make ("Activator").AddComponent<NewEnemyActivator> ();
			activator.activationAfterDeath = activator.SetActiveTrue = true;
			activator.enemyToBeReplaced = new[] { Make ("Old3"), Make ("Old4") };
			activator.replaceWithEnemy = new[] { Make ("New3", false), Make ("New4", false) };
			var set = Make ("Trigger").AddComponent<FirstSet> ();
			set.enemy1 = Make ("Guard1", false);
			set.enemy2 = Make ("Guard2", false);
			Make ("Real").AddComponent<deleteFakeEnemy> ().myFake = Make ("Fake");
		});
		// Fake is gone by the scene's first frame because Real carries deleteFakeEnemy pointing at
		// it.
		Assert.Null (Obj ("Fake"));
		Host.Run (0.5f);
		Assert.False (Get<EnemypetrolAI> ("New1").enabled || Active ("New3"));
		// Destroying only the first old enemy of each pair must bring in only the matching first
		// replacement; New4 stays inactive while Old4 lives.
		Object.Destroy (Obj ("Old1"));
		Object.Destroy (Obj ("Old3"));
		Host.Run (0.1f);
		Assert.True (Get<EnemypetrolAI> ("New1").enabled && Active ("New3"));
		Assert.False (Active ("New4"));
		// An OnTriggerEnter from any collider activates both FirstSet guards at once, with no
		// frame run.
		Host.Send (Obj ("Trigger"), "OnTriggerEnter", Make ("Intruder", true, null, typeof(Collider)).GetComponent<Collider> ());
		Assert.True (Active ("Guard1") && Active ("Guard2"));
	}

	[Fact]
	public void Job28_TurretTurnsToThePlayerAndFiresOneRocket ()
	{
		Scene (() => {
			// Player at +10 on x, so the turret is expected to turn to a yaw of 90 degrees.
			Make ("Player").transform.position = new Vector3 (10, 0, 0);
			var tank = Make ("Tank").AddComponent<TankTurretRotator> ();
			tank.myTurret = Make ("Turret");
			tank.tempPointer = Make ("Pointer");
			tank.rocketPrefab = Host.Prefab ("Rocket");
			tank.rocketPrefab.tag = "Rocket";
			tank.rocketInsPoint = Make ("Muzzle").transform;
		});
		// No rocket by 2.9 s, exactly one by 3.1 s, and still only that one clone 3 s later.
		Host.Run (2.9f);
		Assert.InRange (Obj ("Turret").transform.eulerAngles.y, 89, 91);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Rocket"));
		Host.Run (0.2f);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Rocket"));
		Host.Run (3);
		Assert.Equal ("Rocket(Clone)", Assert.Single (GameObject.FindGameObjectsWithTag ("Rocket")).name);
	}

	/// <summary>
	/// Builds a heli at speed 10 with three points: take-off 10 up, Base at z 50 and one beyond at
	/// z 100; with marker, a radius-1 collider tagged HelIForwardPoint sits at z 30 on the way.
	/// </summary>
	static void HeliScene (bool marker)
	{
		Scene (() => {
			var heli = Make ("Heli", true, null, typeof(Rigidbody)).AddComponent<FlyHeliAtPath> ();
			heli.heliMovmentSpeed = 10;
			heli.targetPoints = new[] { Make ("TakeOff"), Make ("Base"), Make ("Beyond") };
			heli.targetPoints [0].transform.position = new Vector3 (0, 10, 0);
			heli.targetPoints [1].transform.position = new Vector3 (0, 9, 50);
			heli.targetPoints [2].transform.position = new Vector3 (0, 9, 100);
			heli.BaseCommanderInfo = Make ("CommanderInfo", false);
			if (marker) {
				GameObject m = Make ("Marker", true, null, typeof(Collider));
				m.tag = "HelIForwardPoint";
				m.transform.position = new Vector3 (0, 9.5f, 30);
				m.GetComponent<Collider> ().radius = 1;
			}
		});
	}

	[Fact]
	public void Job29_HeliTakesOffFliesOnAtItsMarkerAndEndsTheGameAtTheBase ()
	{
		HeliScene (true);
		Host.Run (2);
		// Two seconds in, the heli is about 4 units up, partway to the take-off point at 10.
		Assert.InRange (Obj ("Heli").transform.position.y, 3.9f, 4.1f);
		// currentPoint 1 means it has moved on toward Base.
		Until (() => Get<FlyHeliAtPath> ("Heli").currentPoint == 1);
		Assert.False (GameController.isGameOver);
		// Game over must follow within 10 s, with the unkilled-failure flag set, commander info
		// shown and the heli within 1 unit of Base.
		Until (() => GameController.isGameOver, 10);
		Assert.True (GameController.isMissionFailedUnKilled && Active ("CommanderInfo"));
		Assert.True (Distance ("Heli", "Base") < 1);

		// WithoutFireGameOver ends the game from its mover's distance: at x 3.1 the game runs on,
		// at x 2.9 it ends.
		Scene (() => {
			var goal = Make ("Goal").AddComponent<WithoutFireGameOver> ();
			goal.mover = Make ("Mover");
			goal.mover.transform.position = new Vector3 (3.1f, 0, 0);
		});
		// Cleared because the heli run above left game over set.
		GameController.isGameOver = false;
		Host.Frame ();
		Assert.False (GameController.isGameOver);
		Obj ("Mover").transform.position = new Vector3 (2.9f, 0, 0);
		Host.Frame ();
		Assert.True (GameController.isGameOver);
	}

	[Fact]
	public void Job29_WithoutItsMarkerTheHeliHoversAndNoGameOver ()
	{
		HeliScene (false);
		// Without a marker, after 8 s the heli is headed for Base but has not moved along z, and
		// the game has not ended.
		Host.Run (8);
		Assert.Equal (1, Get<FlyHeliAtPath> ("Heli").currentPoint);
		Assert.InRange (Obj ("Heli").transform.position.z, -0.1f, 0.1f);
		Assert.False (GameController.isGameOver || Active ("CommanderInfo"));
	}

	[Fact]
	public void Job30_DeadBodyHoldsItsDeathClipCountsAKillAndRenamesTheBlood ()
	{
		PlayerPrefs.SetString ("SoundOn", "True");
		Load ("Level1");
		// A prefab with disabled audio and two one-second, play-once death clips; instantiating it
		// stands for the enemy's death.
		GameObject body = Host.Prefab ("DeadBody", typeof(Animation), typeof(AudioSource));
		body.audio.enabled = false;
		var death = body.AddComponent<RandomDeathAnims> ();
		death.deathAnims = new[] { Anim (body.animation, "Die1", 1, WrapMode.Once), Anim (body.animation, "Die2", 1, WrapMode.Once) };
		// A blood object named with a 1 must be renamed: afterward only the plain
		// WhiteBlood(Clone) name exists.
		Make ("WhiteBlood 1(Clone)");
		var dead = (GameObject)Object.Instantiate (body, Vector3.zero, Quaternion.identity);
		Host.Run (2);
		Assert.True (dead.animation.IsPlaying ("Die1") || dead.animation.IsPlaying ("Die2"));
		Assert.True (dead.audio.enabled);
		// The level's GameController must count exactly one kill.
		Assert.Equal (1, Get<GameController> ("GameController").enemyKilled);
		Assert.NotNull (GameObject.Find ("WhiteBlood(Clone)"));
		Assert.Null (Obj ("WhiteBlood 1(Clone)"));
		Assert.DoesNotContain (Host.Log, line => line.Contains ("Exception"));
	}
}
