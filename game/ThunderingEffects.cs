/*
 * Spawns a thunder effect at a configured point seven seconds after start, then again every
 * repeatAfter seconds. Each time it picks the small or big prefab with even odds.
 */
using UnityEngine;

public class ThunderingEffects : MonoBehaviour 
{
    public GameObject thunderPrefabSmall;
    public GameObject thunderPrefabBig;
    public GameObject[] thunderPos;
    public float repeatAfter;


    void Start()
    {
        Invoke("ThunderCall", 7);
    }

    void Update()
    {
        
    }

    void ThunderCall()
    {
        // With int bounds, Random.Range excludes the upper bound, so this yields only 0 or 1.
        if (Random.Range(0, 2) == 1)
        {
            // Position and rotation are drawn with two independent random indices, so they can
            // come from different points.
            Instantiate(thunderPrefabSmall, thunderPos[Random.Range(0, thunderPos.Length)].transform.position, thunderPos[Random.Range(0, thunderPos.Length)].transform.rotation);
        }
        else
        {
            Instantiate(thunderPrefabBig, thunderPos[Random.Range(0, thunderPos.Length)].transform.position, thunderPos[Random.Range(0, thunderPos.Length)].transform.rotation);
        }

        Invoke("ThunderCall", repeatAfter);
    }
}
