/*
 * Spins an indicator about its Z axis and sets its X and Y scale to 0.045 per unit of distance to
 * Player. For example, 20 units gives a scale of 0.9.
 */
using UnityEngine;

public class TargetIndicatorScript : MonoBehaviour 
{
	public float Speed;
	float distance;
	void Start () 
	{
	
	}
	
	void Update () 
	{
		transform.Rotate(0,0,Speed*Time.deltaTime);
		distance =  Vector3.Distance(transform.position,GameObject.Find("Player").transform.position);
		transform.localScale = new Vector3(0.045f * distance, 0.045f * distance, transform.localScale.z);
	}
}
