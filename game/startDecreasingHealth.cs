/*
 * Once FPSInputController.firstFire is set, activates the decreaser object timer seconds later and
 * destroys itself two seconds after that.
 */
using UnityEngine;

public class startDecreasingHealth : MonoBehaviour
{

    public GameObject decreaser;
    public float timer = 2f;
	void Start ()
	{
	
	}
	
	void Update ()
	{
	    if(FPSInputController.firstFire)
        {
            Invoke("StartDec", timer);
        }
	}

    void StartDec()
    {
        decreaser.SetActive(true);
        Destroy(gameObject, 2f);
    }
}
