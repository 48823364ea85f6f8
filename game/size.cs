/*
 * Grows X and Z scale by 0.1 per second and forces Y scale to 0 while growing. It stops once
 * either reaches 2, so starting from 1 takes about ten seconds.
 */
using UnityEngine;

public class size : MonoBehaviour
{
    float xValue;
    float zValue;
    float width;
	void Start ()
	{
        xValue = transform.localScale.x;
        zValue = transform.localScale.z;
	}
	
	void Update ()
	{
        if (xValue<2 && zValue<2)
        {
            xValue += Time.deltaTime/10;
            zValue += Time.deltaTime / 10;
            transform.localScale = new Vector3(xValue, 0, zValue);
        }
	}
}
