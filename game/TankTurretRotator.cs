/*
 * Turns a turret toward the object named Player and spawns a single rocket from rocketInsPoint
 * about three seconds after the scene starts.
 */
using UnityEngine;

public class TankTurretRotator : MonoBehaviour 
{
	private GameObject target;
	public GameObject myTurret;
	Vector3 deleteme;
	public GameObject rocketPrefab;
	public Transform rocketInsPoint;
	bool oneRocketFire;
	Quaternion targetRot;
	Vector3 direction;
	public GameObject tempPointer;
	bool rocketFired;
	void Start () 
	{
		oneRocketFire = false;
		if(GameObject.Find("Player"))
		{
			target = GameObject.Find("Player");
		}
		targetRot = target.transform.rotation;
	}
	
	void Update () 
	{
		tempPointer.transform.LookAt(target.transform.position);
		// A fixed factor of 0.1 covers a tenth of the remaining angle each frame, so the turret
		// eases toward the pointer's aim instead of snapping to it.
		myTurret.transform.rotation = Quaternion.Lerp(myTurret.transform.rotation, tempPointer.transform.rotation,0.1f);
		// This queues a new three-second Invoke every frame. The first one to run spawns the
		// rocket, and oneRocketFire turns every later call into a no-op.
		Invoke("FireOneRocket",3f);
	
	}
	void FireOneRocket()
	{
		if(!(oneRocketFire))
		{
		Instantiate(rocketPrefab, rocketInsPoint.position, rocketInsPoint.rotation);
		oneRocketFire = true;
		}
	}
}
