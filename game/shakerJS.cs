/*
 * Jitters local z while shake is positive and EnemyRoot-tagged objects exist; otherwise zeroes
 * local position.
 */
using UnityEngine;
	
	[System.Serializable]
	public class shakerJS : MonoBehaviour {
		public Camera camera;
		public float shake;
		public float shakeAmount;
		public float decreaseFactor;
		
		public shakerJS(){
			shake = 1f;
			shakeAmount = 0.7f;
			decreaseFactor = 1f;
		}
		
		public virtual void Start() {
		}
	
		public virtual void Update() {
			if (shake > 0 && GameObject.FindGameObjectsWithTag("EnemyRoot").Length >0 ) {
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Random.insideUnitSphere.z * shakeAmount);
				// At decreaseFactor 1, a shake of 0.35 lasts about 0.35 seconds.
				shake -= Time.deltaTime * decreaseFactor;
			} else {
				shake = 0f;
				transform.localPosition = new Vector3(0f, 0f, 0f);
			}
		}
}
