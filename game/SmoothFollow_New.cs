using UnityEngine;
	
	// This camera smoothes out rotation around the y-axis and height.
	// Horizontal Distance to the target is always fixed.
	
	// There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.
	
	// For every of those smoothed values we calculate the wanted value and the current value.
	// Then we smooth it using the Lerp function.
	// Then we apply the smoothed values to the transform's position.
	
	[System.Serializable]
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	
	public class SmoothFollow_New : MonoBehaviour {
		// The target we are following
		public Transform target;
		// The distance in the x-z plane to the target
		public float distance;
		// the height we want the camera to be above the target
		public float height;
		// How much we 
		public float heightDamping;
		public float rotationDamping;
		
		public SmoothFollow_New(){
			distance = 10f;
			height = 5f;
			heightDamping = 2f;
			rotationDamping = 3f;
		}
		
		// Place the script in the Camera-Control group in the component menu
		// Only Lerp in Late Update 
		public virtual void LateUpdate() {
			// Early out if we don't have a target
			
			GameObject whiteBlood = GameObject.Find("WhiteBlood(Clone)");
			// Each frame switches to a WhiteBlood(Clone) if one exists, and otherwise keeps the
			// last target.
			if(whiteBlood && whiteBlood.transform)
				target=whiteBlood.transform;
			
			if (!target) {
				return;				
			}	
			
			// Calculate the current rotation angles
			float wantedRotationAngle = target.eulerAngles.y + 180;
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// Set the height of the camera
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
			
			// Always look at the target
			transform.LookAt (target);
			
			// Height grows 0.6 units per second, so the view keeps rising; 2 seconds adds 1.2.
			height+=Time.deltaTime*0.6f;
			
			// While the Camera component is off, height resets to 1.5, so each showing starts low.
			if(!GetComponent<Camera>().enabled)
				height=1.5f;
		}
}
