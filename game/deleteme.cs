/*
 * Raises score by one per frame for ten frames, ending 10 above its inspector value, and draws it
 * near the screen's upper middle.
 */
using UnityEngine;

public class deleteme : MonoBehaviour
{
    int counter;
    int plusThisScore;
    public int score;
	
	
	void Start ()
	{
	plusThisScore = 10;	
	}
	
	void Update () 
	{
		if(counter<plusThisScore)
		{
		score ++;
		counter++;
		}
	}
	void OnGUI()
	{
		GUI.Label(new Rect(Screen.width*0.45f,Screen.height*0.24f,Screen.width*0.3f,Screen.height*0.3f),""+score);
	}
}
