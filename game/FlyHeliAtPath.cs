using UnityEngine;

public class FlyHeliAtPath : MonoBehaviour {
    public GameObject[] targetPoints;
    public float heliMovmentSpeed;
    public int currentPoint;
    public GameObject actualHeli;


    bool moveTrue;

    public GameObject BaseCommanderInfo;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        // heli taking of
	    if(currentPoint == 0)
	    {
	        transform.Translate(0, Time.deltaTime*2, 0);
	    }
        else
        {
            // Turning rate of deltaTime times 1 gives a slow banked turn toward the next point.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation((targetPoints[currentPoint].transform.position) - transform.position), Time.deltaTime * 1);
            var velocity = transform.TransformDirection(0, 0, heliMovmentSpeed);
            // Forward motion starts only after the raycast has hit a "HelIForwardPoint" collider
            // and then never stops.
            if (moveTrue == true)
            {
		        rigidbody.MovePosition(rigidbody.position + velocity * Time.deltaTime);
                
		        
		        BaseCommanderInfo.SetActive(true);
            }

        }
        
        // The heli moves on to the next point within 1 unit of this one; the last point stays its
        // target.
        if (currentPoint < targetPoints.Length - 1 && Vector3.Distance(transform.position, targetPoints[currentPoint].transform.position) < 1)
        {

            currentPoint++;


        }

		// this will check if the gameobject in front of heli raycast is Tagged HelIForwardPoint or not - meaning if its at right position or not
        var forward = transform.forward;
        RaycastHit hit;
        // The ray starts 0.3 units up so it does not hit the heli's own collider at its pivot.
        if (Physics.Raycast(transform.position + new Vector3(0, .3f, 0), forward, out hit))
        {
            Vector3 incomingVec = hit.point - transform.position;

            Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);

            Debug.DrawLine(transform.position, hit.point, Color.red);
            Debug.DrawRay(hit.point, reflectVec, Color.green);
            print(hit.collider.tag);
            if (hit.collider.tag == "HelIForwardPoint")
            {
	            moveTrue = true;
            }
        }


        // game is over if heli is near base commander which is the second point in path

        if(Vector3.Distance(gameObject.transform.position , targetPoints[1].transform.position) < 1)
        {
            GameController.isGameOver = true;
            GameController.isMissionFailedUnKilled = true;
        }
    }

    
}
