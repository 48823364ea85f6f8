using UnityEngine;
	
	// This camera smoothes out rotation around the y-axis and height.
	// Horizontal Distance to the target is always fixed.
	
	// There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.
	
	// For every of those smoothed values we calculate the wanted value and the current value.
	// Then we smooth it using the Lerp function.
	// Then we apply the smoothed values to the transform's position.
	
	[System.Serializable]
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	
	public class SmoothFollow : MonoBehaviour {
		// The target we are following
		public Transform target;
		// The distance in the x-z plane to the target
		public float distance;
		// the height we want the camera to be above the target
		public float height;
		// How much we 
		public float heightDamping;
		public float rotationDamping;
		
		public SmoothFollow(){
			distance = 10f;
			height = 5f;
			heightDamping = 2f;
			rotationDamping = 3f;
		}
		
		// Place the script in the Camera-Control group in the component menu
		// Only Lerp in Late Update 
		public virtual void LateUpdate() {
			// Early out if we don't have a target
			if (!target) {
				// Without a target the camera stays where it last was.
				return;				
			}	
			
			// Calculate the current rotation angles
			float wantedRotationAngle = target.eulerAngles.y;
			// With height 5 and a target at y 2, the camera eases toward y 7.
			float wantedHeight = target.position.y + height;
			
			// Reading back the camera's own yaw and height carries the smoothing from frame to
			// frame, with no extra state.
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
			// Only yaw and height are smoothed, so the horizontal gap always equals distance. At
			// yaw 90 and distance 10 the camera sits 10 units along -x from the target.
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// Set the height of the camera
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
			
			// Always look at the target
			transform.LookAt (target);
		}
}
