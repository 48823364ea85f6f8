/*
 * Shows a hit overlay and drains the player's armour and health bars by shrinking their x scale.
 * Start reads the armour tier, then starts a repeating hit cycle or empties both bars, and
 * schedules AfterMe to end or reverse the fade. Armour hits pass on to health hits three seconds
 * later once the armour bar is empty.
 */
using UnityEngine;
using UnityEngine.UI;
	
	[System.Serializable]
	public class OnscreenBlood : MonoBehaviour {
		public Texture2D fadeOutTexture;
		public float fadeSpeed;
		private int drawDepth;
		private float alpha;
		private int fadeDir;
		
		public bool isFadeIn=false;
		public bool isFadeOut=false;
		
		public bool isDestroyMe=false;
		public bool isShowMeAgainNagain=false;
		public float repeatAfterTime;
		public float fadeAfterTime;
		public bool isSetActiveFalse=false;
			
		public RectTransform healthBarWidth;
		
		/// BloodScreen
		public AudioClip playerGetHit;
		public GameObject lowHealthSound;
		public GameObject playerEffects;
		
		
		public float HealthSubtractFactor=0.166f;
		
		public RectTransform ArmourBarWidth;
		public float ArmourSubtractFactor=0.166f;
		
		private bool armourEquipped=false;
		public AudioClip vestGetHit;
		public Text armourHealthText;
		
		[System.NonSerialized]
		public static int hitsRemaining;
		public GameObject increaseHealthBtn;
		public bool isTank=false;
		
		public bool isDogAttacking = false;
		public GameObject dog;
		
		public OnscreenBlood(){
			fadeSpeed = 0.3f;
			drawDepth = -1;
			fadeDir = 1;
		}
		
		public virtual void OnGUI() {
			GUI.depth = drawDepth;
			alpha += fadeDir*fadeSpeed*Time.deltaTime;
			alpha=Mathf.Clamp01(alpha);
			if(alpha > 0.8f)
				alpha = 0.8f;   
			Color guiColor = GUI.color;
			guiColor.a = alpha; 
			GUI.color = guiColor;
			
			// Armour hits show no overlay; only unarmoured damage draws the texture.
			if(!armourEquipped)
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
		}
		public virtual void fadeIn(){
			fadeDir=1;	
		}
		public virtual void fadeOut() {
		fadeDir=-1;
	}
	
	    public virtual void Start() {
	    lowHealthSound=GameObject.Find("LowHealthSound");
			
			// GetInt gives 0 for a missing key, so no saved tier still means two-hit armour;
			// values outside 0 to 4 leave armour off and keep the Inspector factor.
			if(PlayerPrefs.GetInt("ArmourEquipped")==0){
				ArmourSubtractFactor=0.333f;
				hitsRemaining=2;
				armourEquipped=true;
			}
			else if(PlayerPrefs.GetInt("ArmourEquipped")==1){
				ArmourSubtractFactor=0.25f;
				hitsRemaining=3;
				armourEquipped=true;
			}
			else if(PlayerPrefs.GetInt("ArmourEquipped")==2 || PlayerPrefs.GetInt("ArmourEquipped")==3){
				ArmourSubtractFactor=0.2f;
				hitsRemaining=4;
				armourEquipped=true;
			}
			else if(PlayerPrefs.GetInt("ArmourEquipped")==4){
				ArmourSubtractFactor=0.166f;
				hitsRemaining=5;
				armourEquipped=true;
			}
	    	if(isShowMeAgainNagain)
				DoItAgain();
			
			// A tank's hit empties both bars at once.
			if(isTank)
				tankHit();
			
			Invoke("AfterMe",fadeAfterTime);
			playerEffects.SetActive(true);
	    }
	    public virtual void Update() {
			print(ArmourBarWidth.localScale.x);
	    	
			// A destroyed dog compares as false in Unity, so this overlay goes away once the
			// attacking dog is gone.
			if(isDogAttacking && !dog)
				Destroy(gameObject);
	    }
	    public virtual void AfterMe(){
	    	if(isDestroyMe)
				Destroy(gameObject,2f);
			else if(isSetActiveFalse)
				Invoke("setMeActiveFalse",2f);
			
			if(isFadeIn)
				fadeIn();
			else if(isFadeOut)
				fadeOut();
				
	    }
	    public virtual void DoItAgain(){
			// Rescheduling first makes the cycle repeat every repeatAfterTime seconds for as long
			// as the object lives; each hit lands half a second after its pass.
			Invoke("DoItAgain",repeatAfterTime);
	    	
	    	if(!armourEquipped)
				Invoke("HealthDecreaser",0.5f);
			if(armourEquipped && !isDogAttacking)
				Invoke("ArmourHealthDecreaser",0.5f);
	    }
	    public virtual void setMeActiveFalse(){
	    	gameObject.SetActive(false);
	    }
	    public virtual void ArmourHealthDecreaser(){
			if(ArmourBarWidth.localScale.x > 0.1f && GameObject.FindGameObjectsWithTag("EnemyRoot").Length>0){
				// With factor 0.333 from full scale 1, three hits give 0.667, 0.334 and about
				// 0.001, after which the check above fails.
				ArmourBarWidth.localScale=new Vector3(ArmourBarWidth.localScale.x-ArmourSubtractFactor,ArmourBarWidth.localScale.y,ArmourBarWidth.localScale.z);
				// The text shows the count before it is lowered.
				armourHealthText.text=""+hitsRemaining;
				hitsRemaining--;
				
				GameObject.Find("FPSmain").GetComponent<shakerJS>().shake=0.35f;
			}
			
			// Tested after the subtraction, so the hit that drops the bar below 0.1 plays no vest
			// sound.
			if(ArmourBarWidth.localScale.x > 0.1f && PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(vestGetHit, 2.0f);
			
			// Also true on the hit that empties the bar, so that hit is followed by a health hit
			// three seconds later.
			if(ArmourBarWidth.localScale.x < 0.1f)
				Invoke("HealthDecreaser",3f);
				
	    }
	    public virtual void HealthDecreaser(){
			// GameController reads health from this bar's x scale, so each hit here is damage.
			if(healthBarWidth.localScale.x > 0 && GameObject.FindGameObjectsWithTag("EnemyRoot").Length>0){
				// At the default 0.166 the bar reads 0.834, 0.668, 0.502, then 0.336, so the
				// fourth hit crosses both thresholds below.
				healthBarWidth.localScale=new Vector3(healthBarWidth.localScale.x-HealthSubtractFactor,healthBarWidth.localScale.y,healthBarWidth.localScale.z);
				
				GameObject.Find("FPSmain").GetComponent<shakerJS>().shake=0.35f;
				
				if(PlayerPrefs.GetString("SoundOn")=="True")
					audio.PlayOneShot(playerGetHit, 2.0f);
			}
			
			// GameController.IncreaseHealthBtn switches both off again past these figures.
			if(healthBarWidth.localScale.x <= 0.38f && lowHealthSound)
				lowHealthSound.audio.enabled=true;
			if(healthBarWidth.localScale.x <= 0.5f && PlayerPrefs.GetInt("TotalHealthKits")>0)
				increaseHealthBtn.GetComponent<Animator>().enabled=true;
	    }
	    public virtual void tankHit(){
	    	// Only the x scale is zeroed; y and z are kept.
	    	healthBarWidth.localScale=new Vector3(healthBarWidth.localScale.x-healthBarWidth.localScale.x,healthBarWidth.localScale.y,healthBarWidth.localScale.z);
	    	ArmourBarWidth.localScale=new Vector3(ArmourBarWidth.localScale.x-ArmourBarWidth.localScale.x,ArmourBarWidth.localScale.y,ArmourBarWidth.localScale.z);
	    }
}
