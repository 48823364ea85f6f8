/*
 * Drives a NavMeshAgent between randomly chosen patrol points and waits a random whole number of
 * seconds at each one. Static vehicles never choose a point, so they never move. Each frame Update
 * measures the distance to the current point. Inside patrolPointDist, it halts the agent and
 * schedules the next pick once. Outside it, it resumes the agent toward the point.
 * SelectRandomDest sets the point and re-arms the arrival branch.
 */
using UnityEngine;

public class VehiclesAi : MonoBehaviour
{

    public float patrolspeed = 1.5f;
    public float patrolPointDist = 3;
    public Transform[] AllDestinations;
    private NavMeshAgent navAgent;
    private Transform currentDest;
    /// <summary>
    /// Set when a destination is chosen and cleared on arrival, so only one pick is scheduled per
    /// destination.
    /// </summary>
    bool getInDestSelection;
    public AnimationClip[] StaticAnimations;
    public int patrolPointLeastDelay;
    public int patrolPointMostDelay;
    public bool playerDead;
    int myHealth;
    int index;
    GameObject target;
    bool doTurn;
    public GameObject firePos;
    public bool isStaticEnemy;
    float myTimer;

    void Start()
    {
        playerDead = false;
        myHealth = 3;
        if (!isStaticEnemy)
        {
            Invoke("SelectRandomDest", 0f);
        }
        navAgent = gameObject.GetComponent<NavMeshAgent>();
        navAgent.speed = patrolspeed;
        index=0;
        doTurn = false;
        myTimer = 0f;
    }

    void Update()
    {
        target = GameObject.Find("Player");

        if (doTurn)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), Time.deltaTime * 3f);
            transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
        }
        // A static vehicle, or one before its first pick, has no destination to drive to.
        if (currentDest == null)
        {
            return;
        }
        if (Vector3.Distance(transform.position, currentDest.position) <= patrolPointDist && getInDestSelection)
        {
            // Random.Range with int arguments excludes the max, so the wait runs from
            // patrolPointLeastDelay to patrolPointMostDelay minus one. For example, 2 and 5 give
            // 2, 3 or 4 seconds.
            Invoke("SelectRandomDest", Random.Range(patrolPointLeastDelay, patrolPointMostDelay));
            getInDestSelection = false;
            // The agent stays halted until the else branch below sees a point farther than
            // patrolPointDist. If the new pick is also within range, this branch runs again and
            // schedules another pick.
            navAgent.Stop(true);

        }

        else if ((Vector3.Distance(transform.position, currentDest.position)) > patrolPointDist)
        {
            navAgent.Resume();
            navAgent.speed = patrolspeed;
            navAgent.destination = currentDest.position;

            doTurn = false;
        }
    }


    void SelectRandomDest()
    {

        // Any entry can be chosen, including the current one. An empty array makes the index 0 out
        // of range.
        currentDest = AllDestinations[Random.Range(0, AllDestinations.Length)];
        getInDestSelection = true;
    }

  
}
