/*
 * Sets GameController.isGameOver on every frame in which the mover object is within 3 units of
 * this object.
 */
using UnityEngine;

public class WithoutFireGameOver : MonoBehaviour
{
    public GameObject mover;
	void Start ()
	{
	
	}
	
	void Update ()
	{

        if (Vector3.Distance(mover.transform.position, transform.position) <3) 
        {
            GameController.isGameOver = true;
            
        }
	}
}
