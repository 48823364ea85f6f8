/*
 * Destroys the assigned myFake object during Awake, before this object's Start runs.
 */
using UnityEngine;

public class deleteFakeEnemy : MonoBehaviour
{
    public GameObject myFake;
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
    void Awake()
    {
        Destroy(myFake.gameObject);
    }
}
