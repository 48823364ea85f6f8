/*
 * In Start, walks every active Transform under deadBody, including deadBody itself, and prints
 * each one named commanche_propeller.
 */
using UnityEngine;

public class testing1 : MonoBehaviour
{
    public Transform deadBody;
	void Start ()
	{
	    Transform[] parts=deadBody.GetComponentsInChildren<Transform>();

        foreach (Transform part in parts)
        {
            if (part.gameObject.name == "commanche_propeller")
            {
                print(  "name"+part.gameObject.name);
            }
        }
	}
	
	void Update ()
	{
	
	}
}
