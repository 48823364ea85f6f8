/*
 * Moves an enemy between attack points with a NavMeshAgent, stops at each point to fire, then
 * waits a random delay before choosing the next point. Start schedules the first pick, random or
 * in array order depending on isLinearPathFollow. Each pick sets currentDest and raises a flag.
 * Update turns an arrival within patrolPointDist while that flag is up into one attack: the agent
 * halts, an attack clip plays, the fire effect shows, the enemy turns toward the object named
 * Player, and the next pick is scheduled. While farther away, the enemy runs to currentDest with
 * the effect off. A HitFromFront clip during a stop brings the next pick forward to half a second.
 */
using UnityEngine;

public class MobileAttackEnemyAI : MonoBehaviour
{
		public GameObject[] attackPoints;
		NavMeshAgent navAgent;
		public float patrolspeed = 1.5f;
		Transform currentDest;

		public float patrolPointDist = 3f;
		public AnimationClip[] AttackAnimations;
		public AnimationClip runAnim;
		public AnimationClip walkAnim;
		public AnimationClip fireAnim;
		public int AttackPointLeastDelay;
		public int AttackPointMostDelay;
		/// <summary>
		/// A pick raises this flag and an arrival clears it, so the attack branch runs once per
		/// stop rather than every frame while the enemy waits at the point.
		/// </summary>
		private bool getInDestSelection = false;
		private bool getInDestSelectionSequential = false; 
		public bool playerDead;
		GameObject target;
		bool doTurn;
		float myTimer;
		public bool isLinearPathFollow = false;
		int nextPoint;
		/// <summary>
		/// Set once the hit reaction has rescheduled the pick, so that reschedule happens only once
		/// per stop. Each arrival clears it again.
		/// </summary>
		bool leaveAfterHit;


		public AudioClip fireSound;
		bool startFireAudioLoop = true;

		public GameObject myFireEffect;
	// Use this for initialization
	void Start ()
		{
				navAgent = this.gameObject.GetComponent<NavMeshAgent> ();
				navAgent.speed = patrolspeed;
				myTimer = 0;
				if (isLinearPathFollow) {
						Invoke ("SelectLinearAttackPoint", 0f);
				} else {
						Invoke ("SelectRandomAttackPoint", 0f);
				}

				target = GameObject.Find ("Player");
		}
	
	// Update is called once per frame
	void Update ()
		{



				if (doTurn) {
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target.transform.position - transform.position), Time.deltaTime * 6f);
						// Keeps only the yaw, so the enemy stays upright when the player is above
						// or below it.
						transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				}



				if (!isLinearPathFollow) {

						if (((Vector3.Distance (transform.position, currentDest.position) <= patrolPointDist) && getInDestSelection)) {
								// Random.Range with ints excludes the maximum: with delays of 2
								// and 5, the wait is 2, 3 or 4 whole seconds.
								Invoke ("SelectRandomAttackPoint", Random.Range (AttackPointLeastDelay, AttackPointMostDelay));
								getInDestSelection = false;
								leaveAfterHit = false;
								int i = Random.Range (0, AttackAnimations.Length);
								navAgent.Stop (true);
								GetComponent<Animation>().CrossFade (AttackAnimations [i].name, .7f, PlayMode.StopAll);
								myFireEffect.SetActive (true);
								doTurn = true;
								CallFireSound ();
						} else if (Vector3.Distance (transform.position, currentDest.position) > patrolPointDist) {
								print ("me idhr hun");
								navAgent.Resume ();
								navAgent.speed = patrolspeed;
								navAgent.destination = currentDest.position;
								GetComponent<Animation>().CrossFade (runAnim.name, .2f, PlayMode.StopAll);
								doTurn = false;
								myFireEffect.SetActive (false);
						}
				} else {
						if (((Vector3.Distance (transform.position, currentDest.position) <= patrolPointDist) && getInDestSelectionSequential)) {
								print ("me idhr hun");
								Invoke ("SelectLinearAttackPoint", Random.Range (AttackPointLeastDelay, AttackPointMostDelay));
								getInDestSelectionSequential = false;
								leaveAfterHit = false;
								int i = Random.Range (0, AttackAnimations.Length);

								navAgent.Stop (true);
								GetComponent<Animation>().CrossFade (AttackAnimations [i].name, .7f, PlayMode.StopAll);
								myFireEffect.SetActive (true);
								doTurn = true;
								CallFireSound ();
						} else if (Vector3.Distance (transform.position, currentDest.position) > patrolPointDist) {
								print ("me idhr hun");
								navAgent.Resume ();
								navAgent.speed = patrolspeed;
								navAgent.destination = currentDest.position;
								GetComponent<Animation>().CrossFade (runAnim.name, .2f, PlayMode.StopAll);
								doTurn = false;
								myFireEffect.SetActive (false);
						}
				}




				//HitAnimationPlay Start

				if (!isLinearPathFollow) {
						// When the hit clip plays after an arrival, a new point is picked 0.5 s
						// later so the enemy leaves cover. That one pick takes the place of the
						// arrival's.
						if (GetComponent<Animation>().IsPlaying ("HitFromFront") && !getInDestSelection && !leaveAfterHit) {
								myFireEffect.SetActive (false);
								leaveAfterHit = true;
								CancelInvoke ("SelectRandomAttackPoint");
								Invoke ("SelectRandomAttackPoint", 0.5f);
						}
				} else {
						if (GetComponent<Animation>().IsPlaying ("HitFromFront") && !getInDestSelectionSequential && !leaveAfterHit) {
								myFireEffect.SetActive (false);
								leaveAfterHit = true;
								CancelInvoke ("SelectLinearAttackPoint");
								Invoke ("SelectLinearAttackPoint", 0.5f);
						}
				}


				//HitAnimationPlay End


		}

		void SelectRandomAttackPoint ()
		{

				if (attackPoints.Length > 0) {
						currentDest = attackPoints [Random.Range (0, attackPoints.Length)].transform;
						getInDestSelection = true;
				}
		}

		void SelectLinearAttackPoint ()
		{
				// Past the last point, the index returns to 0 but currentDest is kept. The raised
				// flag makes the enemy attack there once more before it heads to the first point.
				if (nextPoint < attackPoints.Length) {
						currentDest = attackPoints [nextPoint].transform;
						nextPoint++;
						getInDestSelectionSequential = true;
				} else {
						nextPoint = 0;
						getInDestSelectionSequential = true;
				}
		}

		void CallFireSound ()
		{	
				// The gate closes until startFireAudioLoopTrue runs fireSound.length + 0.8 s
				// later; for a 1.2 s clip, that is 2 s. It closes even when the SoundOn preference
				// is not True and nothing plays.
				if (startFireAudioLoop) {
						print ("playing audio");
						if (PlayerPrefs.GetString ("SoundOn") == ("True")) {

								audio.PlayOneShot (fireSound, 2.0f);
						}
						startFireAudioLoop = false;
						Invoke ("startFireAudioLoopTrue", fireSound.length + 0.8f);
				}

		}

		void startFireAudioLoopTrue ()
		{
				startFireAudioLoop = true;
		}
}
