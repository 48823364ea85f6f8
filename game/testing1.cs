using UnityEngine;

public class testing1 : MonoBehaviour
{
    public Transform deadBody;
	void Start ()
	{
	    // The result includes deadBody's own Transform as well as its children.
	    Transform[] ts=deadBody.GetComponentsInChildren<Transform>();

        foreach (Transform hps in ts)
        {
            if (hps.gameObject.name == "commanche_propeller")
            {
                print(  "name"+hps.gameObject.name);
            }
        }
	}
	
	void Update ()
	{
	
	}
}
