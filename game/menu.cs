/*
 * Runs the main menu. It seeds missing preferences, mirrors the saved sound and music switches
 * onto their on/off icons and background music, and shows a loading screen before the menu canvas.
 * Sound and music state is held both in bools and in the PlayerPrefs strings "True" and "False",
 * and each toggle updates both and saves. Escape opens or closes the exit dialogue, or closes the
 * information panel when that is open, but only once loading has finished. Each button handler
 * plays the click sound.
 */
using UnityEngine;

public class menu : MonoBehaviour
{
    public GameObject NormalCanvas;
    public GameObject loadingTex;
    public GameObject exitDialogueCanvas;
    public GameObject informationCanvas;

    /// <summary>
    /// Whether the exit dialogue is showing. Escape flips it, and NoQuit resets it.
    /// </summary>
    bool isQuit;

    bool SoundOn;
    bool MusicOn;

    public GameObject SoundOnGO;
    public GameObject SoundOffGO;

    public GameObject MusicOnGO;
    public GameObject MusicOffGO;
    public GameObject BGMusicGO;
    /// <summary>
    /// True while the information canvas is open. In that state Escape closes the panel instead of
    /// toggling the exit dialogue.
    /// </summary>
    bool isInfo;

    public AudioClip buttonClick;

    /// <summary>
    /// Static, so it keeps its value across scene loads in one run. Only the first menu visit waits
    /// on the loading screen.
    /// </summary>
    public static bool firstTimeGameStart=true;
    public GoogleAnalyticsV3 GA;
    /// <summary>
    /// Stays false until loadingDone runs, so Escape is ignored while the loading screen is up.
    /// </summary>
    bool EscPressAllowed;
	void Awake()
	{
      
        // Seeds keys that were never written, so later reads get a defined value. TotalCash starts
        // at 0.
        if (!(PlayerPrefs.HasKey("AdsFree")))
        {
            PlayerPrefs.SetString("AdsFree", "False");
        }

        if(!PlayerPrefs.HasKey("TotalCash"))
        {
            PlayerPrefs.SetInt("TotalCash", 0);
        }

	}
	void Start ()
	{
        
        // A missing key reads as empty, so on a first run both switches are saved as on.
        if (PlayerPrefs.GetString("SoundOn") == string.Empty)
        {
            PlayerPrefs.SetString("SoundOn", "True");
            SoundOn = true;
        }

        if (PlayerPrefs.GetString("MusicOn") == string.Empty)
        {
            PlayerPrefs.SetString("MusicOn", "True");
            MusicOn = true;
        }

        // A stored value other than exactly "True" or "False" leaves the bool at its default,
        // false.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            SoundOn = true;
        }

        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            SoundOn = false;
        }

        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicOn = true;
        }

        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOn = false;
        }

        // Writes the seeded values to disk now instead of waiting for a normal shutdown.
        PlayerPrefs.Save();

        // Each pair is driven from one bool, so exactly one icon of the pair is visible. The
        // background music object follows MusicOn.
        SoundOnGO.SetActive(SoundOn);
        SoundOffGO.SetActive(!SoundOn);

        MusicOffGO.SetActive(!MusicOn);
        MusicOnGO.SetActive(MusicOn);
        BGMusicGO.SetActive(MusicOn);

        if (!(PlayerPrefs.HasKey("AdsFree")))
        {
            PlayerPrefs.SetString("AdsFree", "False");
        }

        // On the first menu load in a run, the loading screen stays up for five seconds. Later
        // returns to the menu skip straight to the canvas.
        if(firstTimeGameStart)
		{
			firstTimeGameStart =false;
			Invoke("loadingDone",5);
		}
		else
		{
			loadingDone();
		}

        GA.LogScreen(new AppViewHitBuilder().SetScreenName("Main Menu"));
    }

    void loadingDone()
    {
        loadingTex.SetActive(false);
        NormalCanvas.SetActive(true);
		EscPressAllowed=true;
    }
	
	void Update ()
	{
        // GetKeyUp fires once per release, so holding Escape toggles the dialogue only once. On
        // Android the back button arrives as Escape.
        if (Input.GetKeyUp(KeyCode.Escape)&&!isInfo&&EscPressAllowed)
        {
            isQuit = !isQuit;

            if (isQuit)
            {
                NormalCanvas.SetActive(false);
                exitDialogueCanvas.SetActive(true);
            }

            else
            {
                exitDialogueCanvas.SetActive(false);
                NormalCanvas.SetActive(true);
            }
        }

        else if (Input.GetKeyUp(KeyCode.Escape) && isInfo && EscPressAllowed)
        {
            InfoBackPressed();
        }
	}
	
	void OnGUI()
	{
	}

    public void PlayClicked()
    {
        clickSound();

        SelectionLevel.imageCount = 1;
        Application.LoadLevel("MissionSelection");
    }

    public void ToggleMusic()
    {
        clickSound();

        print("ToggleMusic");
        // The bool is flipped first and the saved string is written from it, keeping memory, icons
        // and PlayerPrefs in step.
        MusicOn = !MusicOn;
        MusicOffGO.SetActive(!MusicOn);
        MusicOnGO.SetActive(MusicOn);
        BGMusicGO.SetActive(MusicOn);

        if (!MusicOn)
        {

            PlayerPrefs.SetString("MusicOn", "False");
        }

        else if (MusicOn)
        {
            PlayerPrefs.SetString("MusicOn", "True");
        }
        PlayerPrefs.Save(); 
    }

    public void ToggleSound()
    {
        clickSound();

        print("ToggleSound");
        SoundOn = !SoundOn;
        SoundOnGO.SetActive(SoundOn);
        SoundOffGO.SetActive(!SoundOn);

        if (!SoundOn)
        {
            PlayerPrefs.SetString("SoundOn", "False");
        }

        else if (SoundOn)
        {
            PlayerPrefs.SetString("SoundOn", "True");
        }
        PlayerPrefs.Save();
    }

    public void ShareClicked()
    {
          // Logs an analytics click event, then opens the platform share sheet with the game's
          // store link.
          GA.LogEvent(new EventHitBuilder().SetEventCategory("Click").SetEventAction("ShareButtonClick").SetEventLabel("PlayerSharedGameLink").SetEventValue(6));
        clickSound();
        SocialNetworks.ShareURL("Mountain Sniper 3D", "https://play.google.com/store/apps/details?id=com.quatanor.mountain.sniper.shooting");
    }


    public void MoreAppsClicked()
    {
        GA.LogEvent(new EventHitBuilder().SetEventCategory("Click").SetEventAction("MoreAppsClick").SetEventLabel("PlayerOpensGameAccount").SetEventValue(7));
        clickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=QUATANOR+APPS+PTY+LTD");
    }

    public void InfoClicked()
    {
        clickSound();

        isInfo = true;
        NormalCanvas.SetActive(false);
        informationCanvas.SetActive(true);
    }

    public void InfoBackPressed()
    {
        clickSound();

        isInfo = false;
            informationCanvas.SetActive(false);
            NormalCanvas.SetActive(true);
    }

    public void StoreBtnClicked()
    {
        clickSound();

        Application.LoadLevel("Store");
    }

    public void RemoveAdClicked()
    {
        clickSound();

    }

    public void YesQuit()
    {
		GA.LogEvent(new EventHitBuilder().SetEventCategory("Quit").SetEventAction("GameQuit").SetEventLabel("PlayerExitsGame").SetEventValue(5));
        clickSound();
        // Logs the quit event before exiting. Application.Quit has no effect in the editor.
        Application.Quit();
    }

    /// <summary>
    /// Resetting isQuit makes the next Escape open the dialogue again instead of closing it.
    /// </summary>
    public void NoQuit()
    {
        clickSound();

        isQuit = false;
        exitDialogueCanvas.SetActive(false);
        NormalCanvas.SetActive(true);
    }

    /// <summary>
    /// Plays only when the saved SoundOn string is exactly "True", at volume scale 2. An
    /// AudioSource is required on this object.
    /// </summary>
    public void clickSound()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2f);
        }
    }
}
