using UnityEngine;

public class FPSInputController : MonoBehaviour {
	// Set by the player's first shot; enemies start reacting once it is true.
	public static bool firstFire;

	void Update () {
		// Update runs only while this component is enabled, so no shot counts after the end.
		if (Input.GetButtonDown("Fire1")) {
			firstFire = true;
		}
	}
}
