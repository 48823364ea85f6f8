using UnityEngine;
	
	// This camera smoothes out rotation around the y-axis and height.
	// Horizontal Distance to the target is always fixed.
	
	// There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.
	
	// For every of those smoothed values we calculate the wanted value and the current value.
	// Then we smooth it using the Lerp function.
	// Then we apply the smoothed values to the transform's position.
	
	[System.Serializable]
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	
	public class ActionCameraNew : MonoBehaviour {
		// The target we are following
		public Transform target;
		// The distance in the x-z plane to the target
		public float distance;
		// the height we want the camera to be above the target
		public float height;
		// How much we 
		public float heightDamping;
		public float rotationDamping;
		
		//y is up right down
		//z is out and in  10 for full screen and -5 for face
		
		public object ActionCamAnim;
		public object addingSubtracting;
		
		public int min_x;
		public int max_x;

		public int min_y;
		public int max_y;
		
		public int min_z;
		public int max_z;
		
		public float x;
		public float y;
		public float z;
		
		public object addinX;
		public object subtinX;
		
		public object addinHeight;
		public object subtinHeight;
		
		public ActionCameraNew(){
			distance = 10f;
			height = 5f;
			heightDamping = 2f;
			rotationDamping = 3f;
			
			max_x=3;
						
			max_y=10;
		
			max_z=-5;
		}
		
		public virtual void OnEnable() {
		// The bullet is looked up once, when the camera is enabled, and not searched for again
		// each frame.
		target = GameObject.Find("AS_Bullet(Clone)").transform;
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
			// With height 5 and a target at y 2, the camera eases toward y 7. At 60 fps,
			// heightDamping 2 closes about 3% of the gap each frame.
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
			
			transform.position = target.position ;
			
			// This offset is in world space and does not turn with the camera. Its y part is
			// replaced by the height set below.
			transform.position += new Vector3(x,y,z);
			
			// Pulls back distance units against the smoothed heading. At yaw 0 and distance 10
			// this is 10 units along -z.
			transform.position -= currentRotation * Vector3.forward * distance;  //camera turns x,y
			
			// Set the height of the camera
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
			
			// Always look at the target
			transform.LookAt (target);
		}
		
		public virtual void lerpAll(){
			
		}
	    public virtual void Update() {
	    }
}
