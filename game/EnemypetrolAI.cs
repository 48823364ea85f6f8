/*
 * Drives an enemy soldier with a NavMeshAgent. Until the player's first shot
 * (FPSInputController.firstFire), a mobile enemy patrols points from AllDestinations, in random or
 * fixed order, and pauses a random time at each. After that shot, a mobile enemy runs to firePos
 * and fires there, while a static enemy turns in place and fires. Update chooses the branch each
 * frame, and Invoke calls SelectRandomDest or SequentialPatrol later to set currentDest.
 * CallFireSound and startFireAudioLoopTrue share startFireAudioLoop, so the shot sound can restart
 * only after the clip plus 0.8 seconds.
 */
using UnityEngine;

public class EnemypetrolAI : MonoBehaviour {
	public Transform[] AllDestinations;	
	NavMeshAgent navAgent;
	private Transform currentDest;
	/// <summary>
	/// Set true when a random destination is chosen and cleared on arrival, so Update schedules
	/// SelectRandomDest once per stop instead of every frame while waiting.
	/// </summary>
	private bool getInDestSelection;
	private bool getInDestSelectionSequential;
	public AnimationClip[] StaticAnimations;
	public AnimationClip runAnim;
	public AnimationClip walkAnim;
	public AnimationClip fireAnim;
	public float patrolspeed = 1.5f;
	/// <summary>
	/// Distance at which a point counts as reached; it also serves as the agent's stopping distance
	/// and as the arrival distance at firePos.
	/// </summary>
	public float patrolPointDist = 3.0f;
	/// <summary>
	/// With the integer Random.Range, the upper bound is exclusive: 2 and 5 give a pause of 2, 3 or
	/// 4 seconds.
	/// </summary>
	public int patrolPointLeastDelay;
	public int patrolPointMostDelay;
    public bool playerDead;
    int myHealth;
    int index;
    GameObject target ;
    bool doTurn;
    public GameObject firePos;
    public bool isStaticEnemy;
    public float runningSpeed = 4.0f;
    /// <summary>
    /// Counts seconds spent at firePos to time the sit-stand cycle in Update.
    /// </summary>
    float myTimer ;
    public bool isLinearPathPatrol;
    /// <summary>
    /// Index of the next sequential point; it is never reset, so after the last point currentDest
    /// stays on that point.
    /// </summary>
    int nextPoint;
    public bool isSitStandEnemy;
    public AnimationClip mp40LookingAroundSquat;
    public GameObject healthDecreaserGO;

    public AudioClip fireSound;
    bool startFireAudioLoop = true;
    public GameObject myFireEffect;
	// Use this for initialization
	void  Start (){
  		playerDead = false;
        myHealth = 3;
		if(!isStaticEnemy && !isLinearPathPatrol)
	            Invoke("SelectRandomDest" , 0.0f );
		navAgent = gameObject.GetComponent<NavMeshAgent>();
		navAgent.speed = patrolspeed;
	    index = 0;
        doTurn = false;
	    myTimer = 0;

	    if(isLinearPathPatrol)
	    {
	        // Picks the first sequential point at once, so currentDest is set before Update
	        // measures distance to it.
	        SequentialPatrol();
	    }

	        // Random.Range(0,2) yields 0 or 1, so each enemy walks at 0.9 or 1.1 speed with even
	        // odds, which varies gaits across a group.
	        if (Random.Range(0,2) ==0)
            {
                animation[walkAnim.name].speed = .9f;
            }
            else
            {
                animation[walkAnim.name].speed = 1.1f;
	        }
	}
		
	void OnEnable()
	{

		if(!isLinearPathPatrol)
		{
	            Invoke("SelectRandomDest" , 0.0f );
			}
		navAgent = gameObject.GetComponent<NavMeshAgent>();
		navAgent.speed = patrolspeed;
		// a gap may be left for  player and enemy to move back
		navAgent.stoppingDistance = patrolPointDist;
		
		}

	// Update is called once per frame
	void  Update (){

		if(FPSInputController.firstFire == false)
		{
		    myFireEffect.SetActive(false);
			}
	    target = GameObject.Find("Player");
	    if (doTurn)
	    {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation((target.transform.position) - transform.position), Time.deltaTime * 6);
           
            // Keeps only the yaw from the slerped rotation, so the enemy faces the player without
            // tilting up or down.
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
         }
		if(FPSInputController.firstFire == false && isStaticEnemy == false)
		{


			if(isLinearPathPatrol == false)
			{
				//if enemy has reached destination select a random destination
				if(Vector3.Distance(transform.position , currentDest.position) <= patrolPointDist && getInDestSelection == true)
				{
					Invoke("SelectRandomDest" , Random.Range(patrolPointLeastDelay ,patrolPointMostDelay) );
					getInDestSelection = false;
					// This local index shadows the field and only picks an idle clip for this
					// stop.
					int index = Random.Range(0 , StaticAnimations.Length);
	            navAgent.Stop(true);
					animation.CrossFade(StaticAnimations[index].name , 0.2f , PlayMode.StopAll);
					myFireEffect.SetActive(false);
				}
				//if enemy has not reached the destination, send enemy to the destination
				else if(Vector3.Distance(transform.position , currentDest.position) > patrolPointDist)
				{
	            navAgent.Resume();
	
	            navAgent.speed = patrolspeed;
					navAgent.destination = currentDest.position ;
	            
					//Play Walking Anim 
	            if( animation.IsPlaying("HitFromFront")==  false)
					animation.CrossFade(walkAnim.name , 0.2f , PlayMode.StopAll);
				    doTurn = false;
				    myFireEffect.SetActive(false);
				}
			}
			else
			{
				//if enemy has reached destination select the next destination
				if(Vector3.Distance(transform.position , currentDest.position) <= patrolPointDist && getInDestSelectionSequential == true)
				{
	                Invoke("SequentialPatrol", Random.Range(patrolPointLeastDelay, patrolPointMostDelay));
					getInDestSelectionSequential = false;
				    navAgent.Stop(true);
					myFireEffect.SetActive(false);
				}
				//if enemy has not reached the destination, send enemy to the destination
				else if(Vector3.Distance(transform.position , currentDest.position) > patrolPointDist)
				{
	            navAgent.Resume();
	
	            navAgent.speed = patrolspeed;
					navAgent.destination = currentDest.position ;
	            
					//Play Walking Anim 
	            if( animation.IsPlaying("HitFromFront")==  false)
					animation.CrossFade(walkAnim.name , 0.2f , PlayMode.StopAll);
				    doTurn = false;
				    myFireEffect.SetActive(false);
				}
			}


		}
		
		else if(isStaticEnemy == true && FPSInputController.firstFire == true)
		{
		    doTurn = true;
			Invoke("CallFireSound",0.2f);
	        if(animation.IsPlaying("HitFromFront") == false )
		    {
				animation.CrossFade(fireAnim.name , 0.2f , PlayMode.StopAll);
			    myFireEffect.SetActive(true);
		    }
			else
			{
		        myFireEffect.SetActive(false);
			}

		    if(healthDecreaserGO)
			{
		        // Enables healthDecreaserGO five seconds after this branch first runs.
		        Invoke("ActivateHealthDecreaser", 5.0f);
			}
		}
		else if(isStaticEnemy == false)
		{
		    navAgent.Resume();
			navAgent.speed = runningSpeed;
		    animation[runAnim.name].speed = .85f;
	        if( animation.IsPlaying("HitFromFront")==  false)
	            animation.CrossFade(runAnim.name , 0.2f , PlayMode.StopAll);
				
			navAgent.destination = firePos.transform.position ;
				
			if(Vector3.Distance(transform.position , firePos.transform.position) <= patrolPointDist )
			{
				navAgent.Stop(true);
			    doTurn = true;
				myTimer += Time.deltaTime;

			    // for SitStandEnemy and isSitStandEnemy 
			    if (gameObject.name == "SitStandEnemy" || isSitStandEnemy == true)
			    {
			        // Sit-stand cycle by myTimer: from 0 to 4.4 s it plays the squat look-around,
			        // from 4.4 to 6 s it fires, then the timer resets to 0. At 5 s it fires; at
			        // 6.1 s it restarts.
			        if (myTimer > 0.0f && myTimer < 4.4f)
			        {
			            animation[mp40LookingAroundSquat.name].speed = .75f;
			            animation.CrossFade(mp40LookingAroundSquat.name, 0.2f, PlayMode.StopAll);
			            if (mp40LookingAroundSquat)
			            {
			                // Shows the fire effect during the squat only when the assigned clip
			                // is not the one named mp40LookingAroundSquat.
			                if (mp40LookingAroundSquat.name != "mp40LookingAroundSquat")
			                {
			                    Invoke("CallFireSound", 0.2f);
			                    if (animation.IsPlaying("HitFromFront") == false)
			                    {
			                        myFireEffect.SetActive(true);
			                    }
			                    else
			                    {
			                        myFireEffect.SetActive(false);
			                    }
			                }
			                else
			                {
			                    myFireEffect.SetActive(false);
			                }

			            }
			        }
			        else if (myTimer > 4.4f && myTimer < 6f)
			        {

			            if (animation.IsPlaying("HitFromFront") == false)
			            {
			                animation.CrossFade(fireAnim.name, 0.2f, PlayMode.StopAll);
			                myFireEffect.SetActive(true);
			            }
			            else
			            {
			                myFireEffect.SetActive(false);
			            }

			            if (healthDecreaserGO)
			            {
			                Invoke("ActivateHealthDecreaser", 0.0f);
			            }
			            Invoke("CallFireSound", 0.2f);
			        }
			        else
			        {
			            myTimer = 0;
			        }

			    }
			    else
			    {
			        if (animation.IsPlaying("HitFromFront") == false)
			        {
			            animation.CrossFade(fireAnim.name, 0.02f, PlayMode.StopAll);
			            myFireEffect.SetActive(true);
			        }
			        else
			        {
			            myFireEffect.SetActive(false);
			        }


			        Invoke("CallFireSound", 0.2f);
			    }
			}
            else
            {
                doTurn = false;
			    myFireEffect.SetActive(false);
		    }
		
		}
		
	}

	/// <summary>
	/// With an empty array, currentDest and the flag are left unchanged.
	/// </summary>
	void  SelectRandomDest (){
		 
		if(AllDestinations.Length > 0)
		{
			currentDest = AllDestinations[ Random.Range( 0 ,AllDestinations.Length )];
			getInDestSelection = true;
		}
		
		}
		
	void  SequentialPatrol (){
	    if (nextPoint < AllDestinations.Length)
	    {
	        currentDest = AllDestinations[nextPoint];
	        nextPoint++;
	        getInDestSelectionSequential = true;
	    }
		
		}

	void ActivateHealthDecreaser()
	{
	    if(healthDecreaserGO)
			healthDecreaserGO.SetActive(true);
		}
	
	void CallFireSound()
	{
		if(startFireAudioLoop == true)
		{
		    print("playing audio");
			// The sound plays only when the SoundOn preference is the string "True", but the lock
			// below is set either way.
			if(PlayerPrefs.GetString("SoundOn") == "True")
	            audio.PlayOneShot(fireSound, 2f);
	        startFireAudioLoop = false;
			// Reopens the lock after the clip ends plus 0.8 s: a 1.2 s clip allows the next shot
			// sound 2.0 s later, even though Update requests it every frame.
			Invoke("startFireAudioLoopTrue" , fireSound.length + 0.8f);
		}
	}
	
	void startFireAudioLoopTrue()
	{
		startFireAudioLoop = true;
		}
}
