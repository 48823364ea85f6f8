/*
 * Drives the Store and MissionSelection scenes through the Play helpers and checks the outcome in
 * PlayerPrefs and in the active state and text of named scene objects. Each test seeds PlayerPrefs
 * first, then loads a scene, so prefs must be written before Load for the scene to see them.
 * Button handlers are called by name on StoreController, or by sending OnMouseUp to dialogue
 * buttons. Host.Run advances time so that arrow slides can finish, and Host.Calls records the
 * billing requests.
 */
using UnityEngine;
using Xunit;

public class StoreTests : Play
{
	/// <summary>
	/// Writes the starting cash before loading Store, so the TotalCashText label and every price
	/// check start from that amount.
	/// </summary>
	static void Open (int cash)
	{
		PlayerPrefs.SetInt ("TotalCash", cash);
		Load ("Store");
	}

	// A tap on an arrow, then the 0.5 s slide.
	static void Slide (string arrow)
	{
		Press ("StoreController", arrow);
		// Running 0.6 s rather than 0.5 s lets the slide finish before the next press or check.
		Host.Run (0.6f);
	}

	[Fact]
	public void Job7_ClearedLevelsUnlockTheirImages ()
	{
		PlayerPrefs.SetString ("level1Clear", "true");
		// The capitalised "True" is expected to leave mission 2 locked, so only the exact
		// lowercase value unlocks. Level 3 has no key at all and stays locked too.
		PlayerPrefs.SetString ("level2Clear", "True");
		PlayerPrefs.SetString ("level4Clear", "true");
		Load ("MissionSelection");
		Assert.True (Active ("Mission1Unlocked") && !Active ("Mission1Locked"));
		Assert.True (!Active ("Mission2Unlocked") && Active ("Mission2Locked"));
		Assert.True (!Active ("Mission3Unlocked") && Active ("Mission3Locked"));
		Assert.True (Active ("Mission4Unlocked") && !Active ("Mission4Locked"));
	}

	[Fact]
	public void Job8_OpeningShowsTheFirstGunAndWritesMissingDefaults ()
	{
		// The preset 40 bullets must survive opening, which shows defaults are written only where
		// a key is absent. The other keys are unset, so they get 0, 10 and 5.
		PlayerPrefs.SetInt ("TotalBullets", 40);
		Open (700);
		Assert.Equal ("True", PlayerPrefs.GetString ("Gun0Bought"));
		Assert.Equal (0, PlayerPrefs.GetInt ("GunEquipped"));
		Assert.Equal (10, PlayerPrefs.GetInt ("ArmourEquipped"));
		Assert.Equal (40, PlayerPrefs.GetInt ("TotalBullets"));
		Assert.Equal (5, PlayerPrefs.GetInt ("TotalHealthKits"));
		Assert.True (Active ("EquippedTag") && Active ("WeaponsTabSelected") && !Active ("ArmourTabSelected"));
		Assert.Equal ("Gun0", Get<Renderer> ("GunPlane").material.mainTexture.name);
		Assert.True (Active ("DamageStar0") && !Active ("DamageStar1") && Active ("RangeStar1") && !Active ("RangeStar2"));
		Assert.Equal ("0", Text ("PriceTag"));
		Assert.Equal ("Rifle 1", Text ("NameText"));
		// The first item hides the left arrow because there is nothing before it.
		Assert.True (!Active ("LeftButton") && Active ("RightButton"));
		Assert.Equal ("700", Text ("TotalCashText"));
		Assert.Equal ("40", Text ("AccountBullets"));
	}

	[Fact]
	public void Job9_BrowsingSlidesWithinBoundsAndTabsSwitch ()
	{
		Open (0);
		Press ("StoreController", "NextGun");
		// The second press arrives while the first slide is still running. After the run the name
		// is Rifle 2, not Rifle 3, so that press had no effect.
		Press ("StoreController", "NextGun");
		// The name stays unchanged until time passes.
		Assert.Equal ("Rifle 1", Text ("NameText"));
		Host.Run (0.6f);
		Assert.Equal ("Rifle 2", Text ("NameText"));
		Assert.Equal ("500", Text ("PriceTag"));
		Assert.Equal ("Gun1", Get<Renderer> ("GunPlane").material.mainTexture.name);
		Assert.True (Active ("DamageStar1") && !Active ("DamageStar2") && Active ("MaxZoomStar2"));
		Assert.True (Active ("LeftButton") && Active ("RightButton") && Active ("Lock"));

		Press ("StoreController", "ArmourClicked");
		Assert.True (Active ("ArmourTabSelected") && !Active ("WeaponsTabSelected") && Active ("ArmourTab"));
		Assert.Equal ("200", Text ("PriceTag"));
		Assert.Equal ("Armour detail 1", Text ("DetailText"));
		// DetailText is shown on the non-weapon tabs and hidden again when the Weapons tab
		// returns.
		Assert.True (Get<UnityEngine.UI.Text> ("DetailText").enabled);
		Press ("StoreController", "HealthKitClicked");
		Assert.True (Active ("HealthKitTabSelected") && !Active ("ArmourTabSelected"));
		Assert.Equal ("Health kit detail 1", Text ("DetailText"));
		Press ("StoreController", "BulletsClicked");
		Assert.Equal ("Bullets detail 1", Text ("DetailText"));
		Press ("StoreController", "CoinsClicked");
		Assert.True (Active ("CoinsTabSelected") && !Active ("BulletsTabSelected"));
		Assert.Equal ("1 US$", Text ("PriceTag"));
		Press ("StoreController", "WeaponsClicked");
		Assert.Equal ("Rifle 2", Text ("NameText"));
		Assert.False (Get<UnityEngine.UI.Text> ("DetailText").enabled);
	}

	[Fact]
	public void Job9_ArrowsStopAtEachTabsEnds ()
	{
		Open (0);
		Slide ("PreviousGun");
		Assert.Equal ("Rifle 1", Text ("NameText"));
		// Six steps from Rifle 1 stop at Rifle 5, the last gun, with the right arrow hidden.
		for (int i = 0; i < 6; i++)
			Slide ("NextGun");
		Assert.Equal ("Rifle 5", Text ("NameText"));
		Assert.True (Active ("LeftButton") && !Active ("RightButton"));
		Press ("StoreController", "CoinsClicked");
		// Three coin packs exist, so the third step goes nowhere. Stepping back from 5 US$ then
		// lands on the middle pack at 3 US$.
		Slide ("NextGun");
		Slide ("NextGun");
		Slide ("NextGun");
		Assert.Equal ("5 US$", Text ("PriceTag"));
		Slide ("PreviousGun");
		Assert.Equal ("3 US$", Text ("PriceTag"));
	}

	[Fact]
	public void Job10_BuyingEquipsAndSelectSwitches ()
	{
		Open (1500);
		Slide ("NextGun");
		Press ("StoreController", "buyButtonPressed");
		Assert.Equal ("True", PlayerPrefs.GetString ("Gun1Bought"));
		// Cash falls from 1500 to 1000, the 500 shown for Rifle 2.
		Assert.Equal (1000, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("GunEquipped"));
		Assert.True (Active ("EquippedTag") && !Active ("PurchasedTag") && !Active ("BuyButton"));
		Slide ("PreviousGun");
		// The gun that is owned but not equipped shows PurchasedTag instead.
		Assert.True (Active ("PurchasedTag") && !Active ("EquippedTag"));
		Press ("StoreController", "SelectBtnClicked");
		Assert.Equal (0, PlayerPrefs.GetInt ("GunEquipped"));
		Assert.True (Active ("EquippedTag") && !Active ("PurchasedTag"));

		Press ("StoreController", "ArmourClicked");
		Slide ("NextGun");
		Press ("StoreController", "buyButtonPressed");
		Assert.Equal ("True", PlayerPrefs.GetString ("Armour1Bought"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ArmourEquipped"));
		// The second armour costs 400, since cash goes from 1000 to 600. ArmourEquipped changes
		// from its default of 10 to index 1.
		Assert.Equal ("600", Text ("TotalCashText"));
	}

	[Fact]
	public void Job11_PacksAddStockAndCanBeBoughtAgain ()
	{
		Open (1000);
		Press ("StoreController", "BulletsClicked");
		Press ("StoreController", "buyButtonPressed");
		// The default stock of 25 plus a 20-bullet pack gives 45.
		Assert.Equal (45, PlayerPrefs.GetInt ("TotalBullets"));
		Assert.Equal ("45", Text ("AccountBullets"));
		Assert.False (Active ("BuyButton"));
		// Buying a pack hides BuyButton, and clicking the tab again brings it back for a repeat
		// purchase.
		Press ("StoreController", "BulletsClicked");
		Assert.True (Active ("BuyButton"));
		Press ("StoreController", "buyButtonPressed");
		Assert.Equal (65, PlayerPrefs.GetInt ("TotalBullets"));
		// Two bullet packs took 200, so each costs 100.
		Assert.Equal (800, PlayerPrefs.GetInt ("TotalCash"));
		Press ("StoreController", "HealthKitClicked");
		Slide ("NextGun");
		Press ("StoreController", "buyButtonPressed");
		// The second health-kit pack adds 10 to the 5 in stock and costs 250, taking cash from 800
		// to 550.
		Assert.Equal (15, PlayerPrefs.GetInt ("TotalHealthKits"));
		Assert.Equal ("15", Text ("AccountHealthKits"));
		Assert.Equal ("550", Text ("TotalCashText"));
	}

	[Fact]
	public void Job12_NotEnoughCashOpensTheDialogueAndItsButtonsWork ()
	{
		Open (300);
		Slide ("NextGun");
		Press ("StoreController", "buyButtonPressed");
		// Nothing is stored for the unbought gun, so GetString returns its empty default.
		Assert.Equal ("", PlayerPrefs.GetString ("Gun1Bought"));
		Assert.Equal (300, PlayerPrefs.GetInt ("TotalCash"));
		Assert.True (Active ("BuyDialogue"));
		Host.Send (Obj ("CancelBtn"), "OnMouseUp");
		Assert.False (Active ("BuyDialogue"));
		Press ("StoreController", "buyButtonPressed");
		// GetCoinsBtn closes the dialogue and switches to the Coins tab at its first pack.
		Host.Send (Obj ("GetCoinsBtn"), "OnMouseUp");
		Assert.False (Active ("BuyDialogue"));
		Assert.True (Active ("CoinsTabSelected"));
		Assert.Equal ("1 US$", Text ("PriceTag"));
	}

	[Fact]
	public void Job12_RefusalsStoreNothingOnEveryTab ()
	{
		// With 50 cash, none of the first armour, health-kit or bullet items is affordable.
		Open (50);
		Press ("StoreController", "ArmourClicked");
		Press ("StoreController", "buyButtonPressed");
		Assert.True (Active ("BuyDialogue"));
		Assert.Equal (10, PlayerPrefs.GetInt ("ArmourEquipped"));
		Press ("StoreController", "HealthKitClicked");
		Press ("StoreController", "buyButtonPressed");
		Press ("StoreController", "BulletsClicked");
		Press ("StoreController", "buyButtonPressed");
		Assert.True (Active ("BuyDialogue"));
		Assert.Equal (5, PlayerPrefs.GetInt ("TotalHealthKits"));
		Assert.Equal (25, PlayerPrefs.GetInt ("TotalBullets"));
		Assert.Equal (50, PlayerPrefs.GetInt ("TotalCash"));
	}

	[Fact]
	public void Job13_CoinPacksAskBillingWhichAnswersUnpaid ()
	{
		Open (20);
		Press ("StoreController", "CoinsClicked");
		Press ("StoreController", "buyButtonPressed");
		Slide ("NextGun");
		Press ("StoreController", "buyButtonPressed");
		Slide ("NextGun");
		Press ("StoreController", "buyButtonPressed");
		// Each coin pack sends one billing request, in pack order. Each one answers unpaid, so
		// cash stays at 20.
		Assert.Equal (new[] { "Billing: Buy mini_coins unpaid", "Billing: Buy medium_coins unpaid", "Billing: Buy large_coins unpaid" },
			Host.Calls.FindAll (c => c.StartsWith ("Billing")));
		Assert.Equal (20, PlayerPrefs.GetInt ("TotalCash"));
	}

	[Fact]
	public void Job14_BackEscapeAndMissionsLeaveTheStore ()
	{
		// No prefs are seeded here, because only the scene changes are checked.
		Load ("Store");
		Escape ();
		Assert.Equal ("MainMenu", SceneName);
		Load ("Store");
		Press ("StoreController", "BackToMainMenu");
		Assert.Equal ("MainMenu", SceneName);
		Load ("Store");
		Press ("StoreController", "LevelSelectionLoad");
		Assert.Equal ("MissionSelection", SceneName);
	}
}
