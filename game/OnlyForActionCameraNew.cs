using UnityEngine;

public class OnlyForActionCameraNew : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps this AudioListener in step with the camera, so it listens only while the camera
		// renders.
		if(!gameObject.GetComponent<Camera>().enabled)
		{
			gameObject.GetComponent<AudioListener>().enabled=false;
		}
		else
		{
			gameObject.GetComponent<AudioListener>().enabled=true;
		}
	}
}
