using UnityEngine;

public class Gun : MonoBehaviour {
	// True while the scope is zoomed; movement ignores touches meanwhile.
	public static bool gunIsZoomed;
}
