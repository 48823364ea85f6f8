/*
 * Turns a camera toward the object named WhiteBlood(Clone) once it appears, enabling it with slow
 * motion at chosen enemy counts, and turning it off at normal speed while no such object exists.
 */
using UnityEngine;
	
	[System.Serializable]
	[AddComponentMenu("Camera-Control/Smooth Look At")]
	public class SmoothLookAt : MonoBehaviour {
		public Transform target;
		public float damping;
		public bool smooth;
		
		public int totalEnemiesInMission;
		public int enemiesRemaining;
		
		public SmoothLookAt(){
			damping = 6f;
			smooth = true;
		}
		
		public virtual void LateUpdate() {
		 	if (target) {
		 		// enemiesRemaining is only refreshed while there is no target, so it holds the
		 		// count from before this object appeared; with 7 enemies the middle case fires at
		 		// 3, since division truncates.
		 		if(enemiesRemaining==totalEnemiesInMission || enemiesRemaining==1 || enemiesRemaining == (totalEnemiesInMission/2) ){
		 			Time.timeScale=0.3f;
		 			GetComponent<Camera>().enabled=true;
		 		}
		 		if (smooth)
				{
					// Look at and dampen the rotation
					Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
					// Time.deltaTime is scaled by timeScale, so under the 0.3 slow motion the turn
					// is slowed too.
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
				}
				else
				{
					// Just lookat
					transform.LookAt(target);
				}
			}
			else{
				enemiesRemaining=GameObject.FindGameObjectsWithTag("EnemyRoot").Length;
				GetComponent<Camera>().enabled=false;
				Time.timeScale=1f;
			}
		}
		public virtual void Start() {
			if(GetComponent<Rigidbody>())
	 			GetComponent<Rigidbody>().freezeRotation = true;
	 		
	 		Invoke("CalculateSoldiers",0.5f);
	 	}
	    public virtual void Update() {
			GameObject whiteBlood = GameObject.Find("WhiteBlood(Clone)");
			if(whiteBlood && whiteBlood.transform)
				target=whiteBlood.transform;
	    }
	    public virtual void CalculateSoldiers(){
	    	totalEnemiesInMission=GameObject.FindGameObjectsWithTag("EnemyRoot").Length;
	    }
}
