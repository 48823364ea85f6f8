/*
 * Spawns the first effect prefab at a random entry of effectPositions, with the rotation of
 * effectPositions[0], and then reschedules itself after a random interval.
 */
using UnityEngine;

public class PlayerHideOutEffects : MonoBehaviour {
public GameObject[]AllEffects;
	public GameObject[] effectPositions;

	public float minTimeInterval;
	public float maxTimeInterval;
	// Use this for initialization
	void Start ()
	{
		Invoke("EffectProduction",Random.Range(minTimeInterval,maxTimeInterval));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void EffectProduction()
	{
		// Once the game is paused, over or complete, no further call is scheduled, so spawning
		// stops for good on this object.
		if((!GameController.isPause)&&(!GameController.isGameOver)&&(!GameController.isMissionComplete))
		{
		Instantiate(AllEffects[0],effectPositions[Random.Range(0,effectPositions.Length)].transform.position,effectPositions[0].transform.rotation);
		Invoke("EffectProduction",Random.Range(minTimeInterval,maxTimeInterval));
		}
	}
}
