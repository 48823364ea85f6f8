using UnityEngine;

public class SelectionLevel : MonoBehaviour {
	// The mission image that mission selection starts from.
	public static int imageCount;
}
