/*
 * Slides the player toward a left, right or centre target at 0.5 units per second while the
 * matching flag is set. The movement sound object is enabled only when sound is on. OnGUI sets the
 * flags on every GUI pass. In the Windows editor they come from two labelled buttons. Elsewhere
 * they come from touches inside two screen rectangles, and only while the gun is not zoomed.
 * Update moves the player, switches the movement sound off when neither side flag is set, and
 * clears a flag once the player sits exactly on its target, hiding that side's arrow and glow.
 */
using UnityEngine;

public class movment : MonoBehaviour
{
    bool moveRight;
    bool moveLeft;
    bool moveToCenter;
    public GameObject Ltarget;
    public GameObject Rtarget;
    public GameObject Ctarget;
    Rect rightRect;
    Rect leftRect;
    public Texture rightTex;
    public Texture leftTex;
    public GUISkin mySkin;
    public GameObject leftGlow;
    public GameObject RightGlow;
    public GameObject leftArrow;
    public GameObject RightArrow;
    void Start ()
	{
        moveRight = false;
        moveLeft = false;

        // Computed once from the screen size, so a later resolution or orientation change does not
        // move them. Both dimensions use width so the buttons keep their shape. Touch positions
        // start at the bottom-left, so y is measured from the bottom. For example, on 1280×720 the
        // right rect spans x 1177.6 to 1260.8 and y 302.4 to 392.
        rightRect = new Rect(Screen.width * 0.92f, Screen.height * 0.42f, Screen.width * 0.065f, Screen.width * 0.07f);
        leftRect = new Rect(Screen.width * 0.085f, Screen.height * 0.42f, Screen.width * 0.065f, Screen.width * 0.07f);
	}
	
	void Update ()
	{

        if (moveLeft)
        {
            // MoveTowards never overshoots, so the player eventually lands exactly on the target,
            // which the zero-distance checks below rely on.
            transform.position = Vector3.MoveTowards(transform.position, Ltarget.transform.position, 0.5f * Time.deltaTime);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                // Looked up by name every moving frame, so an object called PlayerMovementSound
                // with an AudioSource must exist in the scene.
                GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
            }
        }
        if (moveRight)
        {
            transform.position = Vector3.MoveTowards(transform.position, Rtarget.transform.position, 0.5f * Time.deltaTime);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
            }
        }
        if (moveToCenter)
        {
            transform.position = Vector3.MoveTowards(transform.position, Ctarget.transform.position, 0.5f * Time.deltaTime);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
            }
        }
        // Centre movement on its own does not keep the movement sound on.
        if (!(moveLeft) && !(moveRight))
        {
            GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = false;
        }

        // sqrMagnitude is never negative, so this is true only when the player is exactly on the
        // right target.
        if ((transform.position - Rtarget.transform.position).sqrMagnitude <= 0)
        {
            moveRight = false;
            RightArrow.SetActive(false);
            RightGlow.SetActive(false);
        }
        if ((transform.position - Ltarget.transform.position).sqrMagnitude <= 0)
        {
            moveLeft = false;
            leftArrow.SetActive(false);
            leftGlow.SetActive(false);
        }

        if ((transform.position - Ctarget.transform.position).sqrMagnitude <= 0)
        {
            moveToCenter = false;
        }
	}

    void OnGUI()
    {
        // Editor-only controls: the Left and Right buttons set their flag, and any GUI pass
        // without a button press clears both flags.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.2f, Screen.width * 0.065f, Screen.width * 0.07f), "Left"))
            {
                RightArrow.SetActive(true);
                RightGlow.SetActive(true);
                print("distance from left: " + (transform.position - Ltarget.transform.position).sqrMagnitude);
                if ((transform.position - Ltarget.transform.position).sqrMagnitude >= 0)
                {
                    moveRight = false;
                    moveLeft = true;
                }
            }

            else if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.3f, Screen.width * 0.065f, Screen.width * 0.07f), "Right"))
            {
                leftArrow.SetActive(true);
                leftGlow.SetActive(true);
                print("distance from right: " + (transform.position - Rtarget.transform.position).sqrMagnitude);

                if ((transform.position - Rtarget.transform.position).sqrMagnitude >= 0)
                {
                    moveRight = true;
                    moveLeft = false;
                }
            }
            else
            {
                moveRight = false;
                moveLeft = false;
            }
        }

        else
        {
            // While the gun is zoomed, the flags keep their last values. Otherwise they are
            // cleared and rebuilt from the current touches on every GUI pass, so movement stops as
            // soon as the finger lifts.
            if (!(Gun.gunIsZoomed))
            {
                moveRight = false;
                moveLeft = false;
                // Every touch is tested against both rectangles. The left loop runs second, so
                // when touches cover both sides, left wins.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (rightRect.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                    {
                        if ((transform.position - Rtarget.transform.position).sqrMagnitude >= 0)
                        {
                            moveRight = true;
                            moveLeft = false;
                            // Touch movement shows the arrows and glows on both sides. Update
                            // hides a side when the player arrives there.
                            RightArrow.SetActive(true);
                            RightGlow.SetActive(true);
                            leftArrow.SetActive(true);
                            leftGlow.SetActive(true);

                        }
                    }
                }

                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (leftRect.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                    {
                        if ((transform.position - Ltarget.transform.position).sqrMagnitude >= 0)
                        {
                            moveRight = false;
                            moveLeft = true;
                            leftArrow.SetActive(true);
                            leftGlow.SetActive(true);
                            RightArrow.SetActive(true);
                            RightGlow.SetActive(true);
                        }
                    }
                }
            }
        }
    }
}
