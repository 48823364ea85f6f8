/*
 * Types a mission briefing into a UI Text one character at a time and splits it into three pages.
 * Whenever the text built so far equals a known section, it is cleared so the next section starts
 * on an empty page. One second after the last section completes, the canvas is hidden.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TyperEffect : MonoBehaviour
{
    public AudioClip sound;
	public float letterPause = 0.2f;
    public string message = "Officer, you are going to approach the area from the north. In this mission north side security post of the enemy camp has to be cleared for an easy security breach. Two guards standing and talking to each other, One sitting on ground busy in work, One standing back towards sniper, & One patrolling at small distance.The enemy isn't aware of your presence so take your first shot carefully. Good Luck!";
    public string message2 = "Two guards standing and talking to each other, One sitting on ground busy in work, One standing back towards sniper, & One patrolling at small distance.";
    public string message3 = "The enemy isn't aware of your presence so take your first shot carefully. Good Luck!";
    public string textAdded;
    public UnityEngine.UI.Text AllText;
    public GameObject canvas;

	// Use this for initialization
	void Start()
	{
        // Start overwrites any inspector value of message, so the built-in briefing is always the
        // text that gets typed.
        message = "Officer, you are going to approach the area from the north. In this mission north side security post of the enemy camp has to be cleared for an easy security breach. Two guards standing and talking to each other, One sitting on ground busy in work, One standing back towards sniper, & One patrolling at small distance.The enemy isn't aware of your presence so take your first shot carefully. Good Luck!";
		StartCoroutine(TypeText());
	}
	
	//Text type effect
	IEnumerator TypeText()
    {
        print("called");
		// foreach evaluates message.ToCharArray() once, so the loop walks the whole briefing set
		// in Start, character by character.
		foreach (char letter in message.ToCharArray())
		{
            textAdded = textAdded + letter;
            AllText.text = textAdded;
            // A match here means the first section is fully shown. Clearing textAdded makes the
            // next character begin a fresh page.
            if (textAdded == "Officer, you are going to approach the area from the north. In this mission north side security post of the enemy camp has to be cleared for an easy security breach.")
            {
                textAdded = string.Empty;
                message = message2;
            }
            // This target starts with a space because the briefing's character right after the
            // first section is a space, and it becomes the first character of the new page.
            if (textAdded == " Two guards standing and talking to each other, One sitting on ground busy in work, One standing back towards sniper, & One patrolling at small distance.")
            {
                textAdded = string.Empty;
                message = message3;
            }
            // On the last section the page is cleared and HideCanvas is scheduled one second
            // later.
            if (textAdded == "The enemy isn't aware of your presence so take your first shot carefully. Good Luck!")
            {
                textAdded = string.Empty;
                message = string.Empty;
                Invoke("HideCanvas", 1f);
            }
			// yield return 0 waits one frame, and WaitForSeconds then adds letterPause. Each
			// character therefore takes one frame plus 0.2 s by default.
			yield return 0;
			yield return new WaitForSeconds (letterPause);
        }
	}

    void HideCanvas()
    {
        canvas.SetActive(false);
    }
}
