/*
 * Spins its object 50 degrees about local X every frame, so the speed follows frame rate: 60 fps
 * gives 3000 degrees per second.
 */
using UnityEngine;

public class TyreRotator : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
		transform.Rotate(50,0,0);
	}
}
