using UnityEngine;

public class FirstTimeChecker : MonoBehaviour {
    public GameObject checker;

    // Use this for initialization
    void Start()
    {
        // On first launch, show the checker and destroy this object after 2 seconds

        if (!PlayerPrefs.HasKey("FirstTime"))
        {
            checker.SetActive(true);
            PlayerPrefs.SetString("FirstTime", "False");
            PlayerPrefs.Save();
            Invoke("DestroyMe", 2);
        }
        else
        {
            // Later launches remove this object at once without showing the checker.
            DestroyMe();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void DestroyMe()
    {
        Destroy(gameObject);
    }

    
    
}
