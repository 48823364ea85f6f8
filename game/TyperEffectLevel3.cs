/*
 * Types three inspector-set messages into a UI Text one after another and hides the canvas after
 * the third. TypeText and CallAgain take turns: when a message is complete, TypeText advances
 * message and schedules CallAgain. CallAgain clears the page, re-enables sound and music per the
 * saved preferences, and restarts TypeText on the new message.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TyperEffectLevel3 : MonoBehaviour
{
    public AudioClip sound;
	public float letterPause = 0.2f;
    public string message;
   public  string message1;
    public  string message2;
    public string message3;
    public GameObject TypingSoundGO;
    public GameObject MusicBGBinocularAnim;
    public GameObject BGEnvSoundGO;
    public string textAdded;
    public UnityEngine.UI.Text AllText;
    public GameObject canvas;
    public float giveControlTimer = 1f;
    public float stopTimerTyperMsgEnd = 1f;

	// Use this for initialization
	void Start()
	{
        message = message1;
		StartCoroutine(TypeText());
        // Typing sound and music switch on 0.4 s after typing begins, and only if the saved
        // SoundOn or MusicOn string is exactly "True".
        Invoke("starttypingSound", 0.4f);
	}
	
	//Text type effect
	IEnumerator TypeText()
    {
		foreach (char letter in message.ToCharArray())
		{
            textAdded = textAdded + letter;
            AllText.text = textAdded;
            // textAdded equals message1 only after its last character, so this loop ends right
            // after this step. The next message starts stopTimerTyperMsgEnd seconds later.
            if (textAdded == message1)
            {
                message = message2;
                Invoke("CallAgain", stopTimerTyperMsgEnd);
                // The typing sound stays off during the pause between messages. CallAgain turns it
                // back on.
                TypingSoundGO.SetActive(false);
            }
            if (textAdded == message2)
            {
                message = message3;
                Invoke("CallAgain", stopTimerTyperMsgEnd);
                TypingSoundGO.SetActive(false);
                print("ithy aa gya");
            }
            // After the final message nothing restarts the coroutine. HideCanvas runs
            // giveControlTimer seconds later.
            if (textAdded == message3)
            {
                TypingSoundGO.SetActive(false);
                print("ithy aa gya");
                message = string.Empty;
                // Control goes back to the player giveControlTimer seconds after the last message.
                Invoke("HideCanvas", giveControlTimer);
            }
			yield return new WaitForSeconds (letterPause);
        }
	}

    /// <summary>
    /// Clears the page before the restarted coroutine reads message, so the next message types onto
    /// an empty Text.
    /// </summary>
    void CallAgain()
    {
        textAdded = string.Empty;
        if(PlayerPrefs.GetString("SoundOn")=="True")
        {
        TypingSoundGO.SetActive(true);
        }
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicBGBinocularAnim.SetActive(true);
        }
        StartCoroutine(TypeText());
    }
    void starttypingSound()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            TypingSoundGO.SetActive(true);
        }
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicBGBinocularAnim.SetActive(true);
        }
    }
    void HideCanvas()
    {
        canvas.SetActive(false);
    }
}
