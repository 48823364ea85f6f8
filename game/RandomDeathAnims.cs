using UnityEngine;

public class RandomDeathAnims : MonoBehaviour {
public AnimationClip[] deathAnims;
int deathAnimIndex;
float tSecBloodChange=1f;
 bool timerOver=false;

	void Start () {
		deathAnimIndex=Random.Range(0,deathAnims.Length);
		// ClampForever holds the last frame so the body stays in its final pose.
		deathAnims[deathAnimIndex].wrapMode=WrapMode.ClampForever;
		GetComponent<Animation>().Play(deathAnims[deathAnimIndex].name,PlayMode.StopAll);
	if(PlayerPrefs.GetString("SoundOn")==("True"))
		{
			GetComponent<AudioSource>().enabled=true;

		}


		// Counts one kill per death, since Start runs once per instance.
		GameObject.Find("GameController").GetComponent<GameController>().enemyKilled++;
		timerOver=false;
	
		GameObject.Find("WhiteBlood 1(Clone)").name = "WhiteBlood(Clone)";

	}
	
	// Update is called once per frame
	void Update () {
		if(!timerOver)
		{
		// Repeats the rename every frame for about one second, while a blood object with the old
		// name remains. TimerEnd is invoked anew each of those frames.
		GameObject blood = GameObject.Find("WhiteBlood 1(Clone)");
		if(blood)
			blood.name = "WhiteBlood(Clone)";
			Invoke("TimerEnd",tSecBloodChange);

		}
	}
	void TimerEnd()
	{
		timerOver=true;


	}
}
