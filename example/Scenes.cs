// The game's scenes, built in code as the engine would load them: the objects, names, tags and
// public fields their scripts use, with blank placeholders for art, clips and textures.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each builder's position in the list is its scene index, so the order matters: MainMenu is 0,
	/// MissionSelection 1, Level1 to Level8 are 2 to 9 (all built by the same Level builder), and
	/// Store is 10. Loading by number goes through this order.
	/// </summary>
	public static void Register ()
	{
		Host.AddScene ("MainMenu", MainMenu);
		Host.AddScene ("MissionSelection", MissionSelection);
		for (int i = 1; i <= 8; i++)
			Host.AddScene ("Level" + i, Level);
		Host.AddScene ("Store", Store);
	}

	/// <summary>
	/// Components listed here exist before any script is added, so a later AddComponent script can
	/// find them with GetComponent. The parent is set before SetActive, so an object made inactive
	/// under a parent stays inactive in the hierarchy. Host.Build wakes only active root objects
	/// once the builder returns, so an inactive object stays asleep until something activates it.
	/// </summary>
	public static GameObject Make (string name, bool active = true, GameObject parent = null, params Type[] components)
	{
		var g = new GameObject (name, components);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// The label object is always active, with no parent. Several callers keep only its gameObject,
	/// not the Text.
	/// </summary>
	public static Text Label (string name, string text = "")
	{
		Text t = Make (name).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	/// <summary>
	/// The AudioSource starts disabled unless asked for, so a script has to enable it before it
	/// plays.
	/// </summary>
	public static GameObject Sound (string name, bool enabled = false)
	{
		GameObject g = Make (name, true, null, typeof(AudioSource));
		g.audio.enabled = enabled;
		return g;
	}

	/// <summary>
	/// A placeholder with no sample data: only the name and the length in seconds are set.
	/// </summary>
	public static AudioClip Clip (string name, float length = 1) { return new AudioClip { name = name, length = length }; }

	/// <summary>
	/// The clip is added under its own name, so it can be looked up by that name as well as through
	/// the returned reference. Clips loop unless a wrap mode is given.
	/// </summary>
	public static AnimationClip Anim (Animation animation, string name, float length = 1, WrapMode wrap = WrapMode.Loop)
	{
		var clip = new AnimationClip { name = name, length = length, wrapMode = wrap };
		animation.AddClip (clip, name);
		return clip;
	}

	/// <summary>
	/// A blank 1 by 1 texture that carries only a name.
	/// </summary>
	static Texture Art (string name) { return new Texture2D (1, 1) { name = name }; }

	/// <summary>
	/// Names are numbered from 0 with no space, so Many ("GunSlot", 11, false) gives GunSlot0 to
	/// GunSlot10, all inactive.
	/// </summary>
	static GameObject[] Many (string name, int count, bool active)
	{
		var all = new GameObject[count];
		for (int i = 0; i < count; i++)
			all [i] = Make (name + i, active);
		return all;
	}

	/// <summary>
	/// Numbered from 0 like Many, so Arts ("Gun", 5) gives Gun0 to Gun4.
	/// </summary>
	static Texture[] Arts (string name, int count)
	{
		var all = new Texture[count];
		for (int i = 0; i < count; i++)
			all [i] = Art (name + i);
		return all;
	}

	/// <summary>
	/// Numbered from 1 with a space, so Names ("Rifle", 5) gives "Rifle 1" to "Rifle 5".
	/// </summary>
	static string[] Names (string name, int count)
	{
		var all = new string[count];
		for (int i = 0; i < count; i++)
			all [i] = name + " " + (i + 1);
		return all;
	}

	static void MainMenu ()
	{
		// The analytics component is made with the object, so the GetComponent below finds it.
		GameObject g = Make ("Menu", true, null, typeof(AudioSource), typeof(GoogleAnalyticsV3));
		var m = g.AddComponent<menu> ();
		m.NormalCanvas = Make ("NormalCanvas", false);
		m.loadingTex = Make ("LoadingScreen");
		m.exitDialogueCanvas = Make ("ExitDialogueCanvas", false);
		m.informationCanvas = Make ("InformationCanvas", false);
		m.SoundOnGO = Make ("SoundOnIcon");
		m.SoundOffGO = Make ("SoundOffIcon");
		m.MusicOnGO = Make ("MusicOnIcon");
		m.MusicOffGO = Make ("MusicOffIcon");
		m.BGMusicGO = Sound ("BGMusic", true);
		m.buttonClick = Clip ("ButtonClick");
		m.GA = g.GetComponent<GoogleAnalyticsV3> ();
		g.AddComponent<adsShow> ();
		g.AddComponent<OnStartInitializations> ();
		// The checker sits on its own object, and its panel starts inactive.
		Make ("FirstTimeChecker").AddComponent<FirstTimeChecker> ().checker = Make ("FirstTimeCheckerPanel", false);
	}

	static void MissionSelection ()
	{
		GameObject g = Make ("MissionSelection");
		var selector = g.AddComponent<UnlockedMissionImageSelector> ();
		// Index i holds mission i + 1. Each mission starts with its locked image shown and its
		// unlocked image hidden.
		selector.lockedImageGO = new GameObject[4];
		selector.unlockedImageGO = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			selector.lockedImageGO [i] = Make ("Mission" + (i + 1) + "Locked");
			selector.unlockedImageGO [i] = Make ("Mission" + (i + 1) + "Unlocked", false);
		}
		g.AddComponent<SelectionLevel> ();
	}

	public static EnemypetrolAI Enemy (string name, Vector3 position, GameObject overlay)
	{
		// Tagged EnemyRoot, and placed before the AI is added. The agent, Animation and
		// AudioSource are made with the object so the AI's component lookups find them.
		GameObject g = Make (name, true, null, typeof(NavMeshAgent), typeof(Animation), typeof(AudioSource));
		g.tag = "EnemyRoot";
		g.transform.position = position;
		var ai = g.AddComponent<EnemypetrolAI> ();
		Animation animation = g.animation;
		ai.walkAnim = Anim (animation, "Walk");
		ai.runAnim = Anim (animation, "Run");
		ai.fireAnim = Anim (animation, "Fire");
		ai.mp40LookingAroundSquat = Anim (animation, "mp40LookingAroundSquat");
		ai.StaticAnimations = new[] { Anim (animation, "Idle"), Anim (animation, "LookAround") };
		// HitFromFront lasts 0.5 seconds, plays once and is held by no field, so it can only be
		// reached by name on the Animation.
		Anim (animation, "HitFromFront", 0.5f, WrapMode.Once);
		ai.fireSound = Clip ("EnemyFire", 0.4f);
		// The muzzle effect is an inactive child of the enemy.
		ai.myFireEffect = Make (name + "FireEffect", false, g);
		// Every enemy shares the one blood overlay that is also given to GameController.
		ai.healthDecreaserGO = overlay;
		// An empty array rather than null. The patrolling enemy in Level replaces it.
		ai.AllDestinations = new Transform[0];
		return ai;
	}

	static void Level ()
	{
		// Every level from Level1 to Level8 gets exactly this layout.
		GameObject g = Make ("GameController", true, null, typeof(AudioSource), typeof(GoogleAnalyticsV3));
		var c = g.AddComponent<GameController> ();
		c.GA = g.GetComponent<GoogleAnalyticsV3> ();
		c.buttonClick = Clip ("ButtonClick");
		GameObject gun = Make ("M24_Gun");
		// The 11 gun slots start inactive and are moved under M24_Gun after they are made.
		c.allGuns = Many ("GunSlot", 11, false);
		foreach (GameObject slot in c.allGuns)
			slot.transform.parent = gun.transform;
		c.DialogueCanvas = Make ("DialogueCanvas", false);
		c.GamePlayCanvas = Make ("GamePlayCanvas");
		// The three menus are children of DialogueCanvas, which is inactive. Each therefore stays
		// inactive in the hierarchy until the canvas is activated too, even if it is activated
		// itself.
		c.PauseMenu = Make ("PauseMenu", false, c.DialogueCanvas);
		c.MissionCompleteMenu = Make ("MissionCompleteMenu", false, c.DialogueCanvas);
		c.MissionFailedMenu = Make ("MissionFailedMenu", false, c.DialogueCanvas);
		c.envSoundsGO = new[] { Sound ("WindSound"), Sound ("BirdsSound") };
		c.deathCamera = Make ("DeathCamera", false, null, typeof(Camera));
		c.heliShowingCamera = Make ("HeliCamera", false, null, typeof(Camera));
		c.ArmourBarBG = Make ("ArmourBarBG", false);
		// The RectTransform is needed because OnscreenBlood reads this bar's width.
		c.ArmourBarFG = Make ("ArmourBarFG", false, null, typeof(RectTransform));
		c.noOfKits = Label ("HealthKitCount").gameObject;
		// The same button is given to OnscreenBlood as increaseHealthBtn.
		c.healthIncreaserBtn = Make ("HealthKitButton", false, null, typeof(Animator), typeof(Image));
		c.MC_enemyKilledText = Label ("MC_Kills").gameObject;
		c.MC_scoreText = Label ("MC_Score").gameObject;
		c.MC_rewardedCoinsText = Label ("MC_Coins").gameObject;
		c.MC_totalCoinsText = Label ("MC_TotalCoins").gameObject;
		c.MC_bonusCoinsText = Label ("MC_Bonus").gameObject;
		c.Mfailed_enemyKilledText = Label ("MF_Kills").gameObject;
		c.Mfailed_scoreText = Label ("MF_Score").gameObject;
		c.Mfailed_rewardedCoinsText = Label ("MF_Coins").gameObject;
		c.Mfailed_totalCoinsText = Label ("MF_TotalCoins").gameObject;
		GameObject health = Make ("HealthBar", true, null, typeof(RectTransform));
		GameObject camera = Make ("AS_ActionCamera", true, null, typeof(Camera), typeof(AudioListener));
		// The action camera exists, but its Camera component is off.
		camera.GetComponent<Camera> ().enabled = false;
		// These objects are held by no field set here.
		Label ("EnemiesCounter");
		Label ("BulletsCounter");
		Sound ("LowHealthSound");
		Sound ("MissionCongratsLine");
		Sound ("MissionCompleteSound");
		Sound ("PlayerMovementSound");
		Make ("OnStartInitializations").AddComponent<OnStartInitializations> ();
		// Shake starts at zero.
		Make ("FPSmain").AddComponent<shakerJS> ().shake = 0;

		GameObject player = Make ("Player");
		// Its Update sets FPSInputController.firstFire on the first Fire1 press.
		player.AddComponent<FPSInputController> ();
		var move = player.AddComponent<movment> ();
		// The left and right targets sit 2 units to each side on x. Ctarget keeps the position it
		// was made with.
		move.Ltarget = Make ("Ltarget");
		move.Ltarget.transform.position = new Vector3 (-2, 0, 0);
		move.Rtarget = Make ("Rtarget");
		move.Rtarget.transform.position = new Vector3 (2, 0, 0);
		move.Ctarget = Make ("Ctarget");
		move.leftGlow = Make ("LeftGlow", false);
		move.RightGlow = Make ("RightGlow", false);
		move.leftArrow = Make ("LeftArrow", false);
		move.RightArrow = Make ("RightArrow", false);

		// The overlay starts inactive and carries its own AudioSource for the hit clips.
		GameObject overlay = Make ("OnScreenBloodEffect", false, null, typeof(AudioSource));
		var blood = overlay.AddComponent<OnscreenBlood> ();
		blood.fadeOutTexture = new Texture2D (1, 1);
		blood.isShowMeAgainNagain = true;
		// Repeat after 2 and fade after 1, in the units OnscreenBlood uses.
		blood.repeatAfterTime = 2;
		blood.fadeAfterTime = 1;
		// Health comes from the HealthBar made above. Armour comes from ArmourBarFG.
		blood.healthBarWidth = health.GetComponent<RectTransform> ();
		blood.ArmourBarWidth = c.ArmourBarFG.GetComponent<RectTransform> ();
		blood.armourHealthText = Label ("ArmourHitsText");
		blood.playerEffects = Make ("PlayerEffects", false);
		blood.increaseHealthBtn = c.healthIncreaserBtn;
		blood.playerGetHit = Clip ("PlayerGetHit");
		blood.vestGetHit = Clip ("VestGetHit");
		c.healthDecreaserGO = overlay;

		// Enemy1 stands still at (0, 0, 30). Enemy2 starts at (10, 0, 30) and patrols a line
		// between waypoints at (20, 0, 30) and (10, 0, 40), each 10 units away, pausing between 1
		// and 3.
		Enemy ("Enemy1", new Vector3 (0, 0, 30), overlay).isStaticEnemy = true;
		EnemypetrolAI patrol = Enemy ("Enemy2", new Vector3 (10, 0, 30), overlay);
		patrol.isLinearPathPatrol = true;
		patrol.patrolPointLeastDelay = 1;
		patrol.patrolPointMostDelay = 3;
		patrol.AllDestinations = new[] { Make ("Waypoint1").transform, Make ("Waypoint2").transform };
		patrol.AllDestinations [0].position = new Vector3 (20, 0, 30);
		patrol.AllDestinations [1].position = new Vector3 (10, 0, 40);
		// The fire position is placed at (5, 0, 20).
		patrol.firePos = Make ("FirePos");
		patrol.firePos.transform.position = new Vector3 (5, 0, 20);
	}

	static void Store ()
	{
		GameObject g = Make ("StoreController", true, null, typeof(AudioSource));
		var s = g.AddComponent<StoreController> ();
		// The billing component is on the same object. Its Buy only records an unpaid call, so
		// nothing bought through it is credited.
		s.inAppScript = g.AddComponent<InappPurchases> ();
		s.buttonClick = Clip ("ButtonClick");
		// The weapons tab starts open and selected. The other four tabs and their selected markers
		// start hidden.
		s.weaponsTabGO = Make ("WeaponsTab");
		s.armourTabGO = Make ("ArmourTab", false);
		s.healthKitTabGO = Make ("HealthKitTab", false);
		s.bulletTabGO = Make ("BulletsTab", false);
		s.coinsTabGO = Make ("CoinsTab", false);
		s.weaponsTabGOSelected = Make ("WeaponsTabSelected");
		s.armourTabGOSelected = Make ("ArmourTabSelected", false);
		s.healthKitTabGOSelected = Make ("HealthKitTabSelected", false);
		s.bulletTabGOSelected = Make ("BulletsTabSelected", false);
		s.coinsTabGOSelected = Make ("CoinsTabSelected", false);
		s.gunPlaneGO = Plane ("GunPlane");
		s.armourPlaneGO = Plane ("ArmourPlane");
		s.healthKitPlaneGO = Plane ("HealthKitPlane");
		s.bulletsPlaneGO = Plane ("BulletsPlane");
		s.coinsPlaneGO = Plane ("CoinsPlane");
		// Each category's textures, prices and names are built with the same count: guns 5, armour
		// 5, health kits 2, bullets 2 and coins 3.
		s.gunsTexture = Arts ("Gun", 5);
		s.armourTexture = Arts ("Armour", 5);
		s.healthKitTexture = Arts ("HealthKits", 2);
		s.bulletsTexture = Arts ("Bullets", 2);
		s.coinsTexture = Arts ("Coins", 3);
		s.priceImage = Make ("PriceImage");
		s.buyBtn = Make ("BuyButton");
		s.purchasedTag = Make ("PurchasedTag", false, null, typeof(Animator));
		s.EquippedTag = Make ("EquippedTag", false, null, typeof(Animator));
		s.newPurchasedTag = Make ("NewPurchasedTag", false, null, typeof(Animator));
		s.lockGO = Make ("Lock");
		// Five star objects per row, all hidden at start.
		s.GunSpecsTotal = Many ("GunSpec", 5, true);
		s.starsOfDamage = Many ("DamageStar", 5, false);
		s.starsOfRange = Many ("RangeStar", 5, false);
		s.starsOfAccuracy = Many ("AccuracyStar", 5, false);
		s.starsOfMaxZoom = Many ("MaxZoomStar", 5, false);
		s.starsOfReload = Many ("ReloadStar", 5, false);
		// Each gun has five values from 1 to 5, never more than the five stars in a row.
		s.Gun0SpecStars = new[] { 1, 2, 1, 2, 1 };
		s.Gun1SpecStars = new[] { 2, 2, 2, 3, 2 };
		s.Gun2SpecStars = new[] { 3, 3, 3, 3, 2 };
		s.Gun3SpecStars = new[] { 4, 4, 3, 4, 3 };
		s.Gun4SpecStars = new[] { 5, 5, 4, 5, 4 };
		s.totalCashText = Label ("TotalCashText");
		// The first gun costs 0.
		s.priceOfGunItems = new[] { 0, 500, 1000, 2000, 3000 };
		s.priceOfArmourItems = new[] { 200, 400, 600, 800, 1000 };
		s.priceOfHealthKitItems = new[] { 100, 250 };
		s.priceOfBulletsItems = new[] { 100, 250 };
		s.priceOfCoinsItems = new[] { 1, 3, 5 };
		s.priceTag = Label ("PriceTag");
		s.leftMoveBtn = Make ("LeftButton");
		s.rightMoveBtn = Make ("RightButton");
		s.detailText = Label ("DetailText");
		s.nameText = Label ("NameText");
		s.gunsNames = Names ("Rifle", 5);
		s.armourNames = Names ("Vest", 5);
		s.healthKitNames = Names ("Kit pack", 2);
		s.bulletsNames = Names ("Bullet pack", 2);
		s.coinsNames = Names ("Coin pack", 3);
		s.armourDetailText = Names ("Armour detail", 5);
		s.healthKitDetailText = Names ("Health kit detail", 2);
		s.bulletsDetailText = Names ("Bullets detail", 2);
		s.coinsDetailText = Names ("Coins detail", 3);
		s.buyDialogue = Make ("BuyDialogue", false);
		s.cashTex = Make ("CashIcon");
		s.coinsTex = Make ("CoinsIcon");
		// Two entries each, the same count as the bullet and health kit prices.
		s.giveBullets = new[] { 20, 50 };
		s.giveHealthKits = new[] { 3, 10 };
		s.BGmusic = Sound ("StoreMusic");
		// The music source is disabled by Sound and its object is then deactivated as well.
		s.BGmusic.SetActive (false);
		s.accountBullets = Label ("AccountBullets");
		s.accountHealthKits = Label ("AccountHealthKits");
		Make ("CancelBtn").AddComponent<GObuttons> ();
		Make ("GetCoinsBtn").AddComponent<GObuttons> ();
	}

	/// <summary>
	/// Each plane has a Renderer and a StoreGunSelectionAnimation clip that plays once.
	/// </summary>
	static GameObject Plane (string name)
	{
		GameObject g = Make (name, true, null, typeof(Animation), typeof(Renderer));
		Anim (g.animation, "StoreGunSelectionAnimation", 1, WrapMode.Once);
		return g;
	}
}
