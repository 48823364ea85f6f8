/*
 * Runs the store screen, where the player browses and buys guns, armour, health kits, bullets and
 * coin packs, and equips guns and armour. One counter per tab indexes parallel inspector arrays of
 * textures, prices, names and details, and five flags record which tab is active. The arrow
 * buttons go through playMoveAnimation, which starts the plane animation and, half a second later,
 * calls the matching Change method to redraw that item. Ownership, equipped items, cash and stock
 * counts all live in PlayerPrefs, so the Buy, PurchasedOrNot and Check methods read and write the
 * same keys. Coin packs are handed to the in-app purchase script rather than paid for with cash.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreController : MonoBehaviour {

	/// <summary>
	/// Exactly one of these flags is meant to be true at a time. Each tab handler sets all five,
	/// and every dispatch method (PreviousGun, NextGun, playMoveAnimation, buyButtonPressed) picks
	/// its branch from them.
	/// </summary>
	private bool isWeaponSelected, isArmourSelected, isHealthKitSelected, isBulletsSelected, isCoinsSelected;

	/// <summary>
	/// Tab contents and tab highlights. Each tab handler activates only its own pair and
	/// deactivates the other four.
	/// </summary>
	public GameObject weaponsTabGO, armourTabGO, healthKitTabGO, bulletTabGO, coinsTabGO;
	public GameObject weaponsTabGOSelected, armourTabGOSelected, healthKitTabGOSelected, bulletTabGOSelected, coinsTabGOSelected;

	//guns
	int gunCounter;
	/// <summary>
	/// gunCounter indexes this array, and also priceOfGunItems, gunsNames and the GunNSpecStars
	/// choice in ChangeGun. Navigation stops at gunsTexture.Length - 1, so the other arrays need at
	/// least as many entries.
	/// </summary>
	public Texture[] gunsTexture;
	public GameObject gunPlaneGO;
	Renderer gunPlaneRenderer;

	//armour
	int armourCounter;
	/// <summary>
	/// armourCounter indexes this array together with priceOfArmourItems, armourNames and
	/// armourDetailText, so those arrays must be at least this long.
	/// </summary>
	public Texture[] armourTexture;
	public GameObject armourPlaneGO;
	Renderer armourPlaneRenderer;

	//healthkit
	int healthKitCounter;
	/// <summary>
	/// healthKitCounter indexes this array together with priceOfHealthKitItems, healthKitNames,
	/// healthKitDetailText and giveHealthKits.
	/// </summary>
	public Texture[] healthKitTexture;
	public GameObject healthKitPlaneGO;
	Renderer healthKitPlaneRenderer;

	//bullets
	int bulletsCounter;
	/// <summary>
	/// bulletsCounter indexes this array together with priceOfBulletsItems, bulletsNames,
	/// bulletsDetailText and giveBullets.
	/// </summary>
	public Texture[] bulletsTexture;
	public GameObject bulletsPlaneGO;
	Renderer bulletsPlaneRenderer;

	//coins
	int coinsCounter;
	/// <summary>
	/// coinsCounter indexes this array together with priceOfCoinsItems, coinsNames and
	/// coinsDetailText. BuyCoins maps only counters 0, 1 and 2 to product ids.
	/// </summary>
	public Texture[] coinsTexture;
	public GameObject coinsPlaneGO;
	Renderer coinsPlaneRenderer;


	/// <summary>
	/// Buy controls and status tags shared by all tabs. Each PurchasedOrNot method switches them
	/// between a for-sale look (price, icon, buy button) and an owned look (purchased, equipped or
	/// new-purchase tag).
	/// </summary>
	public GameObject priceImage;
	public GameObject buyBtn;
	public GameObject purchasedTag;
	public GameObject EquippedTag;

	public GameObject lockGO;
	/// <summary>
	/// GunSpecsTotal.Length sets how many spec rows ChangeGun reads from a gun's star array. Row
	/// index 0 to 4 maps to damage, range, accuracy, max zoom and reload.
	/// </summary>
	public GameObject[] GunSpecsTotal;
	/// <summary>
	/// ChangeGun always clears indices 0 to 4 of each star array, so each array needs at least five
	/// entries.
	/// </summary>
	public GameObject[] starsOfDamage,starsOfRange , starsOfAccuracy , starsOfMaxZoom ,starsOfReload; 

	//spec arrays
	public int[] Gun0SpecStars;
	public int[] Gun1SpecStars;
	public int[] Gun2SpecStars;
	public int[] Gun3SpecStars;
	public int[] Gun4SpecStars;
	public int[] Gun5SpecStars;
	public int[] Gun6SpecStars;
	public int[] Gun7SpecStars;
	public int[] Gun8SpecStars;
	public int[] Gun9SpecStars;


	public Text totalCashText;

	/// <summary>
	/// Prices are compared against and subtracted from the TotalCash PlayerPrefs value, except
	/// priceOfCoinsItems, which is only shown with a " US$" suffix.
	/// </summary>
	public int[] priceOfGunItems, priceOfArmourItems, priceOfHealthKitItems, priceOfBulletsItems,priceOfCoinsItems;
		
	public Text priceTag;

	public GameObject leftMoveBtn,rightMoveBtn;

	public Text detailText;
	public string[] armourDetailText,healthKitDetailText,bulletsDetailText,coinsDetailText;
	public Text nameText;
	public string[] gunsNames , armourNames , healthKitNames ,bulletsNames,coinsNames;

	public GameObject newPurchasedTag;

	/// <summary>
	/// Shown by notEnoughCash when a cash purchase fails. It is hidden again by cancel, by the
	/// arrows, by every tab switch and by GetCoinsClicked.
	/// </summary>
	public GameObject buyDialogue;

	/// <summary>
	/// Currency icon beside the price. The for-sale look shows coinsTex for in-game items and
	/// cashTex for coin packs.
	/// </summary>
	public GameObject cashTex, coinsTex;

	public AudioClip buttonClick;

	/// <summary>
	/// Amount added to TotalBullets or TotalHealthKits when the item at that index is bought.
	/// </summary>
	public int[] giveBullets,giveHealthKits;

	public GameObject BGmusic;

	//account details
	public Text accountBullets,accountHealthKits;

	/// <summary>
	/// Receives a product id string from BuyCoins. What it does with the purchase is not handled in
	/// this class.
	/// </summary>
	public InappPurchases inAppScript;

	private bool fake = true;

	/// <summary>
	/// Marks the first gun as owned on every load, before Start and GunPurchasedOrNot read the key,
	/// so gun 0 can never show a buy button.
	/// </summary>
	void Awake(){
		PlayerPrefs.SetString ("Gun0Bought", "True");
	}

	// Use this for initialization
	void Start () {
		// The music object is only switched on here. When the key is not "True" it is left in
		// whatever state the scene has.
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			BGmusic.SetActive(true);
		}

		// gunCounter is a private field left at 0 on load, so this branch runs on each start and
		// draws gun 0 with its stars, name, price and tags.
		if (gunCounter == 0) {
			ChangeGun();
			GunPurchasedOrNot();
		}
		// The store always opens on the weapons tab, so of the following chain only the weapons
		// branch runs here.
		isWeaponSelected = true;
		if (isWeaponSelected) {
			GunPurchasedOrNot();		


		}else if(isArmourSelected){
			ArmourPurchasedOrNot();		
		}else if(isHealthKitSelected){
			HealthKitPurchasedOrNot();		
		}else if(isBulletsSelected){
			BulletsPurchasedOrNot();		
		}else if(isCoinsSelected){
			CoinsPurchasedOrNot();		
		}

		//activation gun arrows 
		if (isWeaponSelected) {
			// Hides the arrow that would step past either end. For example, with 10 gun textures,
			// counter 0 hides left and counter 9 hides right. With a single texture the first
			// branch wins and the right arrow stays visible, but NextGun's bound check keeps the
			// counter at 0.
			if(gunCounter == 0){
				leftMoveBtn.SetActive(false);
				rightMoveBtn.SetActive(true);
			}else if(gunCounter == (gunsTexture.Length-1)){
				leftMoveBtn.SetActive(true);
				rightMoveBtn.SetActive(false);
			}else{
				leftMoveBtn.SetActive(true);
				rightMoveBtn.SetActive(true);
			}
		}//weapon selected


		// All five planes share one animation clip name. Doubling its speed shortens the slide
		// that playMoveAnimation times its 0.5 second content swap against.
		gunPlaneGO.animation["StoreGunSelectionAnimation"].speed = 2f;
		armourPlaneGO.animation["StoreGunSelectionAnimation"].speed = 2f;
		healthKitPlaneGO.animation["StoreGunSelectionAnimation"].speed = 2f;
		bulletsPlaneGO.animation["StoreGunSelectionAnimation"].speed = 2f;
		coinsPlaneGO.animation["StoreGunSelectionAnimation"].speed = 2f;

		// Missing keys read as 0, so a new player starts with zero cash.
		totalCashText.text = "" + PlayerPrefs.GetInt("TotalCash");

		// The defaults are written only when the key is absent, so later equips stored by
		// SelectBtnClicked survive reloads.
		if (PlayerPrefs.HasKey ("GunEquipped") != true) {
			PlayerPrefs.SetInt("GunEquipped" , 0);
		}

		if (PlayerPrefs.HasKey ("ArmourEquipped") != true) {
			// Armour is shown as equipped only when armourCounter equals this stored value, so
			// until the player equips armour, only an item at index 10 would show the equipped
			// tag.
			PlayerPrefs.SetInt("ArmourEquipped" , 10);
		}

		//========== bullets and health kits being keep track of

		if (PlayerPrefs.HasKey ("TotalBullets") != true) {
			// Starting stock for a new player. BuyBullets and BuyHealthKit add to these totals and
			// never reset them.
			PlayerPrefs.SetInt("TotalBullets" , 25);
		}

		if (PlayerPrefs.HasKey ("TotalHealthKits") != true) {
			PlayerPrefs.SetInt("TotalHealthKits" , 5);
		}



		//update bullets and healthKits account 
		accountBullets.text = "" + PlayerPrefs.GetInt("TotalBullets");
		accountHealthKits.text = "" + PlayerPrefs.GetInt("TotalHealthKits");

	}//start
	
	// Update is called once per frame
	void Update () {
		// The Escape key (the back button on Android) leaves the store the same way BackToMainMenu
		// does, but without the click sound.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");
		}

		// Refreshed every frame, so cash changes written to PlayerPrefs elsewhere, for example by
		// a coin purchase completing, appear without an explicit update.
		totalCashText.text = "" + PlayerPrefs.GetInt("TotalCash");

	}


	public void BackToMainMenu(){
		clickSound();
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// Shared by the left arrow on every tab. Only the block whose flag is set can pass, and its
	/// counter is lowered right away. The redraw comes from the Change method that
	/// playMoveAnimation schedules.
	/// </summary>
	public void PreviousGun(){
		buyDialogue.SetActive(false);
		// Stops any purchase animation still running from a previous buy before the item changes.
		purchasedTag.GetComponent<Animator>().enabled = false;

		//weapon
		if ((gunPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation") != true)&& (gunCounter >= 1) && (isWeaponSelected == true)) {
			gunCounter--;	
			playMoveAnimation();
		}//!animation

		//armour
		if ((armourPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation") != true)&& (armourCounter >= 1) && (isArmourSelected == true)) {
			armourCounter--;	
			playMoveAnimation();
		}//!animation

		//health kit
		if ((healthKitPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation") != true)&& (healthKitCounter >= 1) && (isHealthKitSelected == true)) {
			healthKitCounter--;	
			playMoveAnimation();
		}//!animation

		//bullets
		if ((bulletsPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation") != true)&& (bulletsCounter >= 1) && (isBulletsSelected == true)) {
			bulletsCounter--;	
			playMoveAnimation();
		}//!animation

		//coins
		if ((coinsPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation") != true)&& (coinsCounter >= 1)
		    && (isCoinsSelected == true)) {
			coinsCounter--;	
			playMoveAnimation();
		}//!animation



	}//previous gun

	/// <summary>
	/// Mirror of PreviousGun for the right arrow. Each block stops at its texture array's last
	/// index.
	/// </summary>
	public void NextGun(){
		buyDialogue.SetActive(false);
		print ("animation : "+gunPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation"));
		purchasedTag.GetComponent<Animator>().enabled = false;

		//weapon
		if ((gunPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation") != true)&& (gunCounter < (gunsTexture.Length-1)) && (isWeaponSelected == true)) {
			gunCounter++;	
			playMoveAnimation();
		}//!animation

		//armour
		if ((armourPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation") != true)&& (armourCounter < (armourTexture.Length-1)) && (isArmourSelected == true)) {
			armourCounter++;	
			playMoveAnimation();
		}//!animation

		//health kits 
		if ((healthKitPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation") != true)&& (healthKitCounter < (healthKitTexture.Length-1)) && (isHealthKitSelected == true)) {
			healthKitCounter++;	
			playMoveAnimation();
		}//!animation

		//bullets
		if ((bulletsPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation") != true)&& (bulletsCounter < (bulletsTexture.Length-1))
		    && (isBulletsSelected == true)) {
			bulletsCounter++;	
			playMoveAnimation();
		}//!animation

		//coins
		if ((coinsPlaneGO.animation.IsPlaying("StoreGunSelectionAnimation") != true)&& (coinsCounter < (coinsTexture.Length-1)) && (isCoinsSelected == true)) {
			coinsCounter++;	
			playMoveAnimation();
		}//!animation

		


	}//next gun

	//For Weapons
	public void ChangeGun(){

		EquippedTag.GetComponent<Animator> ().enabled = false;

		//making all equipped.all the stars disable
		for (int i = 0; i < 5; i++) {
			starsOfDamage[i].SetActive(false);
			starsOfRange[i].SetActive(false);
			starsOfAccuracy[i].SetActive(false);
			starsOfMaxZoom[i].SetActive(false);
			starsOfReload[i].SetActive(false);
		}//for all the starts
	
		//equipped or not depending on 'gunCounter' and 'GunEquipped'
		CheckGunEquippedorNot();
	
		//disable left or right btn
		if(gunCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}else if(gunCounter == (gunsTexture.Length-1)){
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}


		gunPlaneGO.renderer.material.mainTexture = gunsTexture [gunCounter];

		//specs stars find maximum star an od the gun and highlight accordingly
		if (gunCounter == 0) {
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				//shows the number of stars for each gun
				for (int j = 0; j < Gun0SpecStars [i]; j++) {
					//damage
					if (i == 0) {
						starsOfDamage [j].SetActive (true);
					}
					
					//rnage
					if (i == 1) {
						starsOfRange [j].SetActive (true);	
					}

					//accuracy
					if (i == 2) {
						starsOfAccuracy [j].SetActive (true);	
					}

					//maxzoom
					if (i == 3) {
						starsOfMaxZoom [j].SetActive (true);	
					}

					//reload
					if (i == 4) {
						starsOfReload [j].SetActive (true);	
					}
				}//inner for
			}//outer for
		
			priceTag.text = "" + priceOfGunItems[gunCounter];

			nameText.text = "" + gunsNames[gunCounter];
		}//if 0 
		
		if(gunCounter == 1){
			//specs stars find maximum star an od the gun and highlight accordingly
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				//shows the number of stars for each gun
				for (int j = 0; j < Gun1SpecStars [i]; j++) {
					//damage
					if (i == 0) {
						starsOfDamage [j].SetActive (true);
					}
					
					//rnage
					if (i == 1) {
						starsOfRange [j].SetActive (true);	
					}
					
					//accuracy
					if (i == 2) {
						starsOfAccuracy [j].SetActive (true);	
					}
					
					//maxzoom
					if (i == 3) {
						starsOfMaxZoom [j].SetActive (true);	
					}
					
					//reload
					if (i == 4) {
						starsOfReload [j].SetActive (true);	
					}
				}//inner for
			}//outer for


			priceTag.text = "" + priceOfGunItems[gunCounter];

			nameText.text = "" + gunsNames[gunCounter];
		}//if 1

		if(gunCounter == 2){
			//specs stars find maximum star an od the gun and highlight accordingly
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				//shows the number of stars for each gun
				for (int j = 0; j < Gun2SpecStars [i]; j++) {
					//damage
					if (i == 0) {
						starsOfDamage [j].SetActive (true);
					}
					
					//rnage
					if (i == 1) {
						starsOfRange [j].SetActive (true);	
					}
					
					//accuracy
					if (i == 2) {
						starsOfAccuracy [j].SetActive (true);	
					}
					
					//maxzoom
					if (i == 3) {
						starsOfMaxZoom [j].SetActive (true);	
					}
					
					//reload
					if (i == 4) {
						starsOfReload [j].SetActive (true);	
					}
				}//inner for
			}//outer for


			priceTag.text = "" + priceOfGunItems[gunCounter];

			nameText.text = "" + gunsNames[gunCounter];
		}//if 2

		if(gunCounter == 3){
			//specs stars find maximum star an od the gun and highlight accordingly
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				//shows the number of stars for each gun
				for (int j = 0; j < Gun3SpecStars [i]; j++) {
					//damage
					if (i == 0) {
						starsOfDamage [j].SetActive (true);
					}
					
					//rnage
					if (i == 1) {
						starsOfRange [j].SetActive (true);	
					}
					
					//accuracy
					if (i == 2) {
						starsOfAccuracy [j].SetActive (true);	
					}
					
					//maxzoom
					if (i == 3) {
						starsOfMaxZoom [j].SetActive (true);	
					}
					
					//reload
					if (i == 4) {
						starsOfReload [j].SetActive (true);	
					}
				}//inner for
			}//outer for


			priceTag.text = "" + priceOfGunItems[gunCounter];

			nameText.text = "" + gunsNames[gunCounter];
		}//if 3
		if(gunCounter == 4){
			//specs stars find maximum star an od the gun and highlight accordingly
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				//shows the number of stars for each gun
				for (int j = 0; j < Gun4SpecStars [i]; j++) {
					//damage
					if (i == 0) {
						starsOfDamage [j].SetActive (true);
					}
					
					//rnage
					if (i == 1) {
						starsOfRange [j].SetActive (true);	
					}
					
					//accuracy
					if (i == 2) {
						starsOfAccuracy [j].SetActive (true);	
					}
					
					//maxzoom
					if (i == 3) {
						starsOfMaxZoom [j].SetActive (true);	
					}
					
					//reload
					if (i == 4) {
						starsOfReload [j].SetActive (true);	
					}
				}//inner for
			}//outer for


			priceTag.text = "" + priceOfGunItems[gunCounter];

			nameText.text = "" + gunsNames[gunCounter];
		}//if 4

		if(gunCounter == 5){
			//specs stars find maximum star an od the gun and highlight accordingly
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				//shows the number of stars for each gun
				for (int j = 0; j < Gun5SpecStars [i]; j++) {
					//damage
					if (i == 0) {
						starsOfDamage [j].SetActive (true);
					}
					
					//rnage
					if (i == 1) {
						starsOfRange [j].SetActive (true);	
					}
					
					//accuracy
					if (i == 2) {
						starsOfAccuracy [j].SetActive (true);	
					}
					
					//maxzoom
					if (i == 3) {
						starsOfMaxZoom [j].SetActive (true);	
					}
					
					//reload
					if (i == 4) {
						starsOfReload [j].SetActive (true);	
					}
				}//inner for
			}//outer for

			priceTag.text = "" + priceOfGunItems[gunCounter];

			nameText.text = "" + gunsNames[gunCounter];
		}//if 5

		if(gunCounter == 6){
			//specs stars find maximum star an od the gun and highlight accordingly
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				//shows the number of stars for each gun
				for (int j = 0; j < Gun6SpecStars [i]; j++) {
					//damage
					if (i == 0) {
						starsOfDamage [j].SetActive (true);
					}
					
					//rnage
					if (i == 1) {
						starsOfRange [j].SetActive (true);	
					}
					
					//accuracy
					if (i == 2) {
						starsOfAccuracy [j].SetActive (true);	
					}
					
					//maxzoom
					if (i == 3) {
						starsOfMaxZoom [j].SetActive (true);	
					}
					
					//reload
					if (i == 4) {
						starsOfReload [j].SetActive (true);	
					}
				}//inner for
			}//outer for

			priceTag.text = "" + priceOfGunItems[gunCounter];

			nameText.text = "" + gunsNames[gunCounter];
		}//if 6

		if(gunCounter == 7){
			//specs stars find maximum star an od the gun and highlight accordingly
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				//shows the number of stars for each gun
				for (int j = 0; j < Gun7SpecStars [i]; j++) {
					//damage
					if (i == 0) {
						starsOfDamage [j].SetActive (true);
					}
					
					//rnage
					if (i == 1) {
						starsOfRange [j].SetActive (true);	
					}
					
					//accuracy
					if (i == 2) {
						starsOfAccuracy [j].SetActive (true);	
					}
					
					//maxzoom
					if (i == 3) {
						starsOfMaxZoom [j].SetActive (true);	
					}
					
					//reload
					if (i == 4) {
						starsOfReload [j].SetActive (true);	
					}
				}//inner for
			}//outer for

			priceTag.text = "" + priceOfGunItems[gunCounter];

			nameText.text = "" + gunsNames[gunCounter];
		}//if 7

		if(gunCounter == 8){
			//specs stars find maximum star an od the gun and highlight accordingly
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				//shows the number of stars for each gun
				for (int j = 0; j < Gun8SpecStars [i]; j++) {
					//damage
					if (i == 0) {
						starsOfDamage [j].SetActive (true);
					}
					
					//rnage
					if (i == 1) {
						starsOfRange [j].SetActive (true);	
					}
					
					//accuracy
					if (i == 2) {
						starsOfAccuracy [j].SetActive (true);	
					}
					
					//maxzoom
					if (i == 3) {
						starsOfMaxZoom [j].SetActive (true);	
					}
					
					//reload
					if (i == 4) {
						starsOfReload [j].SetActive (true);	
					}
				}//inner for
			}//outer for


			priceTag.text = "" + priceOfGunItems[gunCounter];

			nameText.text = "" + gunsNames[gunCounter];
		}//if 8

		if(gunCounter == 9){
			//specs stars find maximum star an od the gun and highlight accordingly
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				//shows the number of stars for each gun
				for (int j = 0; j < Gun9SpecStars [i]; j++) {
					//damage
					if (i == 0) {
						starsOfDamage [j].SetActive (true);
					}
					
					//rnage
					if (i == 1) {
						starsOfRange [j].SetActive (true);	
					}
					
					//accuracy
					if (i == 2) {
						starsOfAccuracy [j].SetActive (true);	
					}
					
					//maxzoom
					if (i == 3) {
						starsOfMaxZoom [j].SetActive (true);	
					}
					
					//reload
					if (i == 4) {
						starsOfReload [j].SetActive (true);	
					}
				}//inner for
			}//outer for

			priceTag.text = "" + priceOfGunItems[gunCounter];

			nameText.text = "" + gunsNames[gunCounter];
		}//if 9
		

		// Runs after CheckGunEquippedorNot and sets the purchasedTag again from ownership. For a
		// gun that is not owned, it also turns the lock and buy button back on.
		GunPurchasedOrNot ();
	}//for guns

	//For armour
	void ChangeArmour(){

		EquippedTag.GetComponent<Animator> ().enabled = false;
		armourPlaneGO.renderer.material.mainTexture = armourTexture [armourCounter];
		priceTag.text = "" + priceOfArmourItems[armourCounter];
		nameText.text = "" + armourNames[armourCounter];
		detailText.text = "" + armourDetailText[armourCounter];

		if(armourCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}else if(armourCounter == (armourTexture.Length-1)){
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}

		CheckArmourEquippedorNot ();
		ArmourPurchasedOrNot ();
	}



	//For healthKits
	void ChangeHealthKit(){
		// Clears the Bought flag for the health kit now shown before HealthKitPurchasedOrNot reads
		// it. Health kits therefore always appear for sale again, which lets the player buy them
		// repeatedly.
		forgetHealthKitPurchased ();

		EquippedTag.GetComponent<Animator> ().enabled = false;
		healthKitPlaneGO.renderer.material.mainTexture = healthKitTexture [healthKitCounter];
		priceTag.text = "" + priceOfHealthKitItems[healthKitCounter];
		nameText.text = "" + healthKitNames[healthKitCounter];
		detailText.text = "" + healthKitDetailText[healthKitCounter];

		if(healthKitCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}else if(healthKitCounter == (healthKitTexture.Length-1)){
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}

		HealthKitPurchasedOrNot ();
	}
		
	//For bullets
	void ChangeBullets(){

		EquippedTag.GetComponent<Animator> ().enabled = false;
		bulletsPlaneGO.renderer.material.mainTexture = bulletsTexture [bulletsCounter];
		// Same reset as for health kits: the bullet pack shown always reads as not bought, so it
		// can be bought again.
		forgetBulletsPurchased ();
		priceTag.text = "" + priceOfBulletsItems [bulletsCounter];
		nameText.text = "" + bulletsNames [bulletsCounter];
		detailText.text = "" + bulletsDetailText[bulletsCounter];

		if (bulletsCounter == 0) {
			leftMoveBtn.SetActive (false);
			rightMoveBtn.SetActive (true);
		} else if (bulletsCounter == (bulletsTexture.Length - 1)) {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (false);
		} else {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (true);
		}

		BulletsPurchasedOrNot();

	}


	//For coins
	void ChangeCoins(){

		EquippedTag.GetComponent<Animator> ().enabled = false;
		coinsPlaneGO.renderer.material.mainTexture = coinsTexture [coinsCounter];
		// Coin packs are reset the same way, so the store always offers each pack as for sale.
		forgetCoinsPurchased ();
		// Coin packs are priced in real money, so the label gets a currency suffix instead of
		// drawing on TotalCash.
		priceTag.text = "" + priceOfCoinsItems [coinsCounter] + " US$";
		nameText.text = "" + coinsNames [coinsCounter];
		detailText.text = "" + coinsDetailText[coinsCounter];

		if (coinsCounter == 0) {
			leftMoveBtn.SetActive (false);
			rightMoveBtn.SetActive (true);
		} else if (coinsCounter == (coinsTexture.Length - 1)) {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (false);
		} else {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (true);
		}

		CoinsPurchasedOrNot ();
	}

	//play the move animation depending on which tab selected
	public void playMoveAnimation(){
		clickSound();
		print ("inside play animation");
		// Toggling the Animation component off and on is done only for the gun plane. The other
		// planes get just the Play call.
		gunPlaneGO.GetComponent<Animation>().enabled = false;
		gunPlaneGO.GetComponent<Animation>().enabled = true;
		//weapons
		if (isWeaponSelected) {
			// StopSameLayer stops any clip still playing on the same layer before this one
			// restarts.
			gunPlaneGO.animation.Play("StoreGunSelectionAnimation",PlayMode.StopSameLayer);
			Invoke("ChangeGun" , 0.5f);
		}else if (isArmourSelected) {
			armourPlaneGO.animation.Play("StoreGunSelectionAnimation",PlayMode.StopSameLayer);
			Invoke("ChangeArmour" , 0.5f);
		}else if (isHealthKitSelected) {
			healthKitPlaneGO.animation.Play("StoreGunSelectionAnimation",PlayMode.StopSameLayer);
			Invoke("ChangeHealthKit" , 0.5f);
		}else if (isBulletsSelected) {
			bulletsPlaneGO.animation.Play("StoreGunSelectionAnimation",PlayMode.StopSameLayer);
			Invoke("ChangeBullets" , 0.5f);
		}else if (isCoinsSelected) {
			coinsPlaneGO.animation.Play("StoreGunSelectionAnimation",PlayMode.StopSameLayer);
			Invoke("ChangeCoins" , 0.5f);
		}

	}//play move animation

	//for Weapons
	void GunPurchasedOrNot(){

		purchasedTag.SetActive (false);

		if (PlayerPrefs.GetString ("Gun" + gunCounter + "Bought") == "True") {
			priceImage.SetActive (false);
			cashTex.SetActive(false);
			coinsTex.SetActive(false);
			buyBtn.SetActive (false);

			
			// An owned gun shows the purchased tag only when it is not the equipped one. The
			// equipped gun's tag is handled by CheckGunEquippedorNot.
			if (gunCounter != PlayerPrefs.GetInt("GunEquipped")) {
				purchasedTag.SetActive (true);
			}else{
				purchasedTag.SetActive (false);
			}
			lockGO.SetActive(false);

		} else {
			priceImage.SetActive (true);
			cashTex.SetActive(false);
			coinsTex.SetActive(true);
			buyBtn.SetActive (true);
			purchasedTag.SetActive (false);

			lockGO.SetActive(true);
			
		}

	}

	//for Armour
	void ArmourPurchasedOrNot(){

		purchasedTag.SetActive (false);

		if (PlayerPrefs.GetString ("Armour" + armourCounter + "Bought") == "True") {
			priceImage.SetActive (false);
			cashTex.SetActive(false);
			coinsTex.SetActive(false);
			buyBtn.SetActive (false);
			

			
			if (armourCounter != PlayerPrefs.GetInt("ArmourEquipped")) {
				purchasedTag.SetActive (true);
			}else{
				purchasedTag.SetActive (false);
			}
			lockGO.SetActive(false);

		} else {
			priceImage.SetActive (true);
			coinsTex.SetActive(true);
			cashTex.SetActive(false);
			buyBtn.SetActive (true);
			purchasedTag.SetActive (false);

			lockGO.SetActive(true);
			
		}
		
	}

	//for Health kits
	void HealthKitPurchasedOrNot(){
		
		if (PlayerPrefs.GetString ("HealthKit" + healthKitCounter + "Bought") == "True") {
			priceImage.SetActive (false);
			cashTex.SetActive(false);
			coinsTex.SetActive(false);
			buyBtn.SetActive (false);

			newPurchasedTag.SetActive(true);
			
			
		} else {
			priceImage.SetActive (true);
			coinsTex.SetActive(true);
			cashTex.SetActive(false);
			buyBtn.SetActive (true);

			newPurchasedTag.SetActive(false);
			
		}
		
	}

	//for BUllets
	void BulletsPurchasedOrNot(){
		
		if (PlayerPrefs.GetString ("Bullets" + bulletsCounter + "Bought") == "True") {
			priceImage.SetActive (false);
			cashTex.SetActive(false);
			buyBtn.SetActive (false);
			coinsTex.SetActive(false);
			newPurchasedTag.SetActive(true);

			
			
		} else {
			priceImage.SetActive (true);
			cashTex.SetActive(false);
			coinsTex.SetActive(true);
			buyBtn.SetActive (true);

			newPurchasedTag.SetActive(false);
		}
		
	}

	//for COins
	void CoinsPurchasedOrNot(){
		
		if (PlayerPrefs.GetString ("Coins" + coinsCounter + "Bought") == "True") {
			priceImage.SetActive (false);
			cashTex.SetActive(false);
			buyBtn.SetActive (false);

			newPurchasedTag.SetActive(true);
			
		} else {
			priceImage.SetActive (true);
			cashTex.SetActive(true);
			coinsTex.SetActive(false);
			buyBtn.SetActive (true);

			newPurchasedTag.SetActive(false);
			
		}
		
	}

	//buy button
	public void buyButtonPressed(){

		clickSound();
		//guns
		if (isWeaponSelected) {
			BuyGun();
		}else if (isArmourSelected) {
			//armour
			BuyArmour();
		}else if (isHealthKitSelected) {
			//health kits
			BuyHealthKit();
		}else if (isBulletsSelected) {
			//bullets
			BuyBullets();
		}else if (isCoinsSelected) {
			//coins
			BuyCoins();
		}

	}//buy button

	//for guns
	void BuyGun(){

		// The check uses >=, so a price equal to the whole balance is allowed and leaves 0.
		if (PlayerPrefs.GetInt ("TotalCash") >= priceOfGunItems[gunCounter]) {
			PlayerPrefs.SetString ("Gun" + gunCounter + "Bought" , "True");

			GunPurchasedOrNot();

			PlayerPrefs.SetInt ("TotalCash" , PlayerPrefs.GetInt ("TotalCash") - priceOfGunItems[gunCounter]);

			purchasedTag.GetComponent<Animator>().enabled = true;

			totalCashText.text = "" + PlayerPrefs.GetInt("TotalCash");

			SelectBtnClicked();

		} else {
			notEnoughCash();
		}
	}

	//for armour
	void BuyArmour(){

		if (PlayerPrefs.GetInt ("TotalCash") >= priceOfArmourItems[armourCounter]) {
			PlayerPrefs.SetString ("Armour" + armourCounter + "Bought" , "True");
			
			ArmourPurchasedOrNot();
			
			PlayerPrefs.SetInt ("TotalCash" , PlayerPrefs.GetInt ("TotalCash") - priceOfArmourItems[armourCounter]);
			
			purchasedTag.GetComponent<Animator>().enabled = true;
			
			totalCashText.text = "" + PlayerPrefs.GetInt("TotalCash");

			SelectBtnClicked();
			
		} else {
			notEnoughCash();
		}
	}

	//for Health kits
	void BuyHealthKit(){
		
		newPurchasedTag.GetComponent<Animator>().enabled = true;
		
		if (PlayerPrefs.GetInt ("TotalCash") >= priceOfHealthKitItems[healthKitCounter]) {
			PlayerPrefs.SetString ("HealthKit" + healthKitCounter + "Bought" , "True");
			
			HealthKitPurchasedOrNot();
			
			PlayerPrefs.SetInt ("TotalCash" , PlayerPrefs.GetInt ("TotalCash") - priceOfHealthKitItems[healthKitCounter]);
			
			purchasedTag.GetComponent<Animator>().enabled = true;
			
			totalCashText.text = "" + PlayerPrefs.GetInt("TotalCash");

			//increment healthKit
			PlayerPrefs.SetInt("TotalHealthKits" , (PlayerPrefs.GetInt("TotalHealthKits") + giveHealthKits[healthKitCounter]));

			accountHealthKits.text = "" + PlayerPrefs.GetInt("TotalHealthKits");
			
		} else {
			notEnoughCash();
		}
		
	}

	//for Bullets
	void BuyBullets(){
		
		newPurchasedTag.GetComponent<Animator>().enabled = true;
		
		if (PlayerPrefs.GetInt ("TotalCash") >= priceOfBulletsItems[bulletsCounter]) {
			PlayerPrefs.SetString ("Bullets" + bulletsCounter + "Bought" , "True");
			
			BulletsPurchasedOrNot();
			
			PlayerPrefs.SetInt ("TotalCash" , PlayerPrefs.GetInt ("TotalCash") - priceOfBulletsItems[bulletsCounter]);
			
			purchasedTag.GetComponent<Animator>().enabled = true;
			
			totalCashText.text = "" + PlayerPrefs.GetInt("TotalCash");

			//increment bullets
			PlayerPrefs.SetInt("TotalBullets" , (PlayerPrefs.GetInt("TotalBullets") + giveBullets[bulletsCounter]));

			accountBullets.text = "" + PlayerPrefs.GetInt("TotalBullets");
			
		} else {
			notEnoughCash();
		}
		
	}

	//for coins
	void BuyCoins(){

		if (coinsCounter == 0) {
			inAppScript.Buy("mini_coins");
				}
		if (coinsCounter == 1) {
			inAppScript.Buy("medium_coins");
				}

		if (coinsCounter == 2) {
			inAppScript.Buy("large_coins");
				}
	}


	//different tab btn pressed
	public void WeaponsClicked(){

		clickSound();
		buyDialogue.SetActive(false);

		EquippedTag.GetComponent<Animator> ().enabled = false;

		gunPlaneGO.transform.localScale = new Vector3(1,1,1);

		nameText.text = "" + gunsNames[gunCounter];
		// Guns show spec stars instead of a detail text, so the text is hidden here and switched
		// back on by the other tabs.
		detailText.enabled = false;

		// The lock is shown first and then hidden by GunPurchasedOrNot if the gun is owned.
		lockGO.SetActive (true);
		isWeaponSelected = true;
		isArmourSelected = false;
		isHealthKitSelected = false;
		isBulletsSelected = false;
		isCoinsSelected = false;

		weaponsTabGO.SetActive (true);
		armourTabGO.SetActive (false);
		healthKitTabGO.SetActive (false);
		bulletTabGO.SetActive (false);
		coinsTabGO.SetActive (false);

		weaponsTabGOSelected.SetActive (true);
		armourTabGOSelected.SetActive (false);
		healthKitTabGOSelected.SetActive (false);
		bulletTabGOSelected.SetActive (false);
		coinsTabGOSelected.SetActive (false);

		GunPurchasedOrNot ();
		CheckGunEquippedorNot ();

		priceTag.text = "" + priceOfGunItems [gunCounter];

		if (gunCounter == 0) {
			leftMoveBtn.SetActive (false);
			rightMoveBtn.SetActive (true);
		} else if (gunCounter == (gunsTexture.Length - 1)) {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (false);
		} else {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (true);
		}

	}

	/// <summary>
	/// Switches to the armour tab. ChangeArmour is called before the flags change, which works
	/// because it reads only armourCounter, not the tab flags.
	/// </summary>
	public void ArmourClicked(){
	
		clickSound();
		buyDialogue.SetActive(false);
		EquippedTag.GetComponent<Animator> ().enabled = false;

		armourPlaneGO.transform.localScale = new Vector3(1,1,1);

		lockGO.SetActive (true);
		ChangeArmour ();
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = true;
		isHealthKitSelected = false;
		isBulletsSelected = false;
		isCoinsSelected = false;

		weaponsTabGO.SetActive (false);
		armourTabGO.SetActive (true);
		healthKitTabGO.SetActive (false);
		bulletTabGO.SetActive (false);
		coinsTabGO.SetActive (false);

		weaponsTabGOSelected.SetActive (false);
		armourTabGOSelected.SetActive (true);
		healthKitTabGOSelected.SetActive (false);
		bulletTabGOSelected.SetActive (false);
		coinsTabGOSelected.SetActive (false);

		ArmourPurchasedOrNot ();

		priceTag.text = "" + priceOfArmourItems [armourCounter];

		if (armourCounter == 0) {
			leftMoveBtn.SetActive (false);
			rightMoveBtn.SetActive (true);
		} else if (armourCounter == (armourTexture.Length - 1)) {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (false);
		} else {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (true);
		}

	}

	/// <summary>
	/// Switches to the health kit tab. All three tags and their animators are reset first, and the
	/// lock is hidden because consumables are never locked.
	/// </summary>
	public void HealthKitClicked(){
		clickSound();
		buyDialogue.SetActive(false);
		EquippedTag.SetActive(false);
		purchasedTag.SetActive(false);
		newPurchasedTag.SetActive(false);

		EquippedTag.GetComponent<Animator> ().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;

		healthKitPlaneGO.transform.localScale = new Vector3(1,1,1);
		forgetHealthKitPurchased ();
		lockGO.SetActive (false);
		ChangeHealthKit ();
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = false;
		isHealthKitSelected = true;
		isBulletsSelected = false;
		isCoinsSelected = false;

		weaponsTabGO.SetActive (false);
		armourTabGO.SetActive (false);
		healthKitTabGO.SetActive (true);
		bulletTabGO.SetActive (false);
		coinsTabGO.SetActive (false);

		weaponsTabGOSelected.SetActive (false);
		armourTabGOSelected.SetActive (false);
		healthKitTabGOSelected.SetActive (true);
		bulletTabGOSelected.SetActive (false);
		coinsTabGOSelected.SetActive (false);

		HealthKitPurchasedOrNot ();

		priceTag.text = "" + priceOfHealthKitItems [healthKitCounter];

		if (healthKitCounter == 0) {
			leftMoveBtn.SetActive (false);
			rightMoveBtn.SetActive (true);
		} else if (healthKitCounter == (healthKitTexture.Length - 1)) {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (false);
		} else {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (true);
		}
		
	}

	/// <summary>
	/// Switches to the bullets tab with the same reset steps as HealthKitClicked.
	/// </summary>
	public void BulletsClicked(){
		clickSound();
		buyDialogue.SetActive(false);
		EquippedTag.SetActive(false);
		purchasedTag.SetActive(false);
		newPurchasedTag.SetActive(false);

		EquippedTag.GetComponent<Animator> ().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;

		bulletsPlaneGO.transform.localScale = new Vector3(1,1,1);
		forgetBulletsPurchased ();
		lockGO.SetActive (false);
		ChangeBullets ();
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = false;
		isHealthKitSelected = false;
		isBulletsSelected = true;
		isCoinsSelected = false;
		
		weaponsTabGO.SetActive (false);
		armourTabGO.SetActive (false);
		healthKitTabGO.SetActive (false);
		bulletTabGO.SetActive (true);
		coinsTabGO.SetActive (false);
		
		weaponsTabGOSelected.SetActive (false);
		armourTabGOSelected.SetActive (false);
		healthKitTabGOSelected.SetActive (false);
		bulletTabGOSelected.SetActive (true);
		coinsTabGOSelected.SetActive (false);
		
		BulletsPurchasedOrNot ();
		
		priceTag.text = "" + priceOfBulletsItems [bulletsCounter];

		if (bulletsCounter == 0) {
			leftMoveBtn.SetActive (false);
			rightMoveBtn.SetActive (true);
		} else if (bulletsCounter == (bulletsTexture.Length - 1)) {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (false);
		} else {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (true);
		}
	}

	/// <summary>
	/// Switches to the coin pack tab. The price is labelled in US$ and the buy button goes to
	/// BuyCoins.
	/// </summary>
	public void CoinsClicked(){
		clickSound();
		buyDialogue.SetActive(false);
		EquippedTag.SetActive(false);
		purchasedTag.SetActive(false);
		newPurchasedTag.SetActive(false);

		EquippedTag.GetComponent<Animator> ().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;

		coinsPlaneGO.transform.localScale = new Vector3(1,1,1);

		forgetCoinsPurchased ();
		ChangeCoins ();
		lockGO.SetActive (false);
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = false;
		isHealthKitSelected = false;
		isBulletsSelected = false;
		isCoinsSelected = true;
		
		weaponsTabGO.SetActive (false);
		armourTabGO.SetActive (false);
		healthKitTabGO.SetActive (false);
		bulletTabGO.SetActive (false);
		coinsTabGO.SetActive (true);
		
		weaponsTabGOSelected.SetActive (false);
		armourTabGOSelected.SetActive (false);
		healthKitTabGOSelected.SetActive (false);
		bulletTabGOSelected.SetActive (false);
		coinsTabGOSelected.SetActive (true);
		
		CoinsPurchasedOrNot ();
		
		priceTag.text = "" + priceOfCoinsItems [coinsCounter] + " US$";

		if (coinsCounter == 0) {
			leftMoveBtn.SetActive (false);
			rightMoveBtn.SetActive (true);
		} else if (coinsCounter == (coinsTexture.Length - 1)) {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (false);
		} else {
			leftMoveBtn.SetActive (true);
			rightMoveBtn.SetActive (true);
		}
	}

	//forget healthkit Purchased
	void forgetHealthKitPurchased(){
		PlayerPrefs.SetString ("HealthKit" + healthKitCounter + "Bought", "False");
	}

	//forget bullets Purchased
	void forgetBulletsPurchased(){
		PlayerPrefs.SetString ("Bullets" + bulletsCounter + "Bought" , "False");
	}

	//forget Coins Purchased
	void forgetCoinsPurchased(){
		PlayerPrefs.SetString ("Coins" + coinsCounter + "Bought" , "False");
	}

	//equip the button
	public void SelectBtnClicked(){
		clickSound();
		EquippedTag.GetComponent<Animator>().enabled = true;
		// This also starts the newPurchasedTag animation, including when called from BuyGun or
		// BuyArmour.
		newPurchasedTag.GetComponent<Animator>().enabled = true;
		//weapon
		for (int i = 0; i < gunsTexture.Length; i++) {
			// The loop bound is gunsTexture.Length, so every gun index that can be shown gets its
			// flag reset.
			PlayerPrefs.SetString ("Gun" + i + "Equipped" , "False");
		}

		if (isWeaponSelected) {
			PlayerPrefs.SetString ("Gun" + gunCounter + "Equipped" , "True");
			PlayerPrefs.SetInt ("GunEquipped" , gunCounter);
			EquippedTag.SetActive(true);
			purchasedTag.SetActive(false);
		}

		//armour
		for (int i = 0; i < armourTexture.Length; i++) {
			PlayerPrefs.SetString ("Armour" + i + "Equipped" , "False");
		}
		
		if (isArmourSelected) {
			purchasedTag.SetActive(false);
			PlayerPrefs.SetString ("Armour" + armourCounter + "Equipped" , "True");
			PlayerPrefs.SetInt ("ArmourEquipped" , armourCounter);
			EquippedTag.SetActive(true);
			purchasedTag.SetActive(false);
		}



	}

	//purchased tag for Guns
	void CheckGunEquippedorNot(){

		EquippedTag.SetActive (false);
		purchasedTag.SetActive (false);
		newPurchasedTag.SetActive (false);

		//equipping forfeiting
		for (int i = 0; i < gunsTexture.Length; i++) {
			if(i != PlayerPrefs.GetInt("GunEquipped")){
				PlayerPrefs.SetString ("Gun"+i+"Equipped" , "False");
			}
		}//for

		if (gunCounter == PlayerPrefs.GetInt ("GunEquipped")) {
			PlayerPrefs.SetString ("Gun" + gunCounter + "Equipped" , "True");
			purchasedTag.SetActive(false);
			EquippedTag.SetActive(true);
		} else {
			EquippedTag.SetActive(false);
			if(PlayerPrefs.GetString ("Gun" + gunCounter + "Bought") == "True"){
				purchasedTag.SetActive (true);
			}
		}

	}

	//purchased tag for armour
	void CheckArmourEquippedorNot(){
		
		EquippedTag.GetComponent<Animator> ().enabled = false;
		newPurchasedTag.GetComponent<Animator> ().enabled = false;

		EquippedTag.SetActive (false);
		purchasedTag.SetActive (false);
		newPurchasedTag.SetActive (false);
		
		//equipping forfeiting
		for (int i = 0; i < armourTexture.Length; i++) {
			if(i != PlayerPrefs.GetInt("ArmourEquipped")){
				PlayerPrefs.SetString ("Armour"+i+"Equipped" , "False");
			}
		}//for
		print (PlayerPrefs.GetInt ("ArmourEquipped") + " purchased");
		
		if (armourCounter == PlayerPrefs.GetInt ("ArmourEquipped")) {
			PlayerPrefs.SetString ("Armour" + armourCounter + "Equipped" , "True");
			purchasedTag.SetActive(false);
			EquippedTag.SetActive(true);
		} else {

			EquippedTag.SetActive(false);
			if(PlayerPrefs.GetString ("Armour" + armourCounter + "Bought") == "True"){
				purchasedTag.SetActive (true);
			}
		}
		
	}

	/// <summary>
	/// Lets the not-enough-cash dialog send the player to the coin pack tab.
	/// </summary>
	public void GetCoinsClicked(){
		clickSound();
		buyDialogue.SetActive(false);
		CoinsClicked();
	}

	public void cancelClicked(){
		clickSound();
		buyDialogue.SetActive(false);
	}

	/// <summary>
	/// Reached only from the cash-based Buy methods when TotalCash is below the price. Nothing is
	/// written to PlayerPrefs on this path.
	/// </summary>
	void notEnoughCash(){
		clickSound();
		buyDialogue.SetActive (true);
	}

	//mission level selection loader
	public void LevelSelectionLoad(){
		clickSound();
		Application.LoadLevel("MissionSelection");
	}

	//click sound
	public void clickSound(){
		// Sound plays only when the stored setting is exactly "True". The 2f argument is a volume
		// scale on the clip.
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			audio.PlayOneShot(buttonClick,2f);
		}
	}//click sound

}//class
