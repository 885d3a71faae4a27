/*
 * Drives a boss through an entry move, a one-time pause and then an endless back-and-forth sweep
 * that shoots on every sweep frame. Each frame, Update first refreshes the waypoint and player
 * references by tag, then runs the handler for currentState. A state change made by a handler
 * takes effect on the next frame. Firing is throttled through nextFire. Each projectile is
 * parented to the boss so ProjectileScript can read targetPlayer from its parent.
 */
using UnityEngine;

/// <summary>
/// The boss enters, waits idleTime, then sweeps between two waypoints while firing at the player.
/// Hits are counted by BossCollider through currentlife.
/// </summary>
public class BossFSM : MonoBehaviour
{
    public enum BossStates
    {
        IDLE,
        MOVE_TO_SCREEN,

        MOVE_LEFT,
        MOVE_RIGHT,
        DEAD
    }

    [SerializeField] private BossStates currentState;

    public GameObject waypoint;
    public GameObject waypointLeft;
    public GameObject waypointRight;
    public GameObject targetPlayer;

    public float nextFire;
    public float fireRate;
    
    public float moveSpeed;
    public float idleTime;
    public GameObject projectile;
    
    public float maxlife;
    public float currentlife;

    void Start()
    {
        // This overrides the Inspector value. BossCollider subtracts 1 from currentlife per player
        // bullet.
        maxlife = 20;
        currentState = BossStates.MOVE_TO_SCREEN;
        currentlife = maxlife;
    }

    // Update is called once per frame
    void Update()
    {
        // These lookups run every frame, so objects tagged WP, WP_Left, WP_Right and Player must
        // exist for as long as the boss is active.
        waypoint = GameObject.FindGameObjectWithTag("WP");
        waypointLeft = GameObject.FindGameObjectWithTag("WP_Left");
        waypointRight = GameObject.FindGameObjectWithTag("WP_Right");
        targetPlayer = GameObject.FindGameObjectWithTag("Player");

        switch (currentState)
        {
            case BossStates.MOVE_TO_SCREEN:
                UpdateMoveToScreenState();
                break;
            case BossStates.IDLE:
                UpdateIdleState();
                break;
            case BossStates.MOVE_LEFT:
                UpdateMoveLeftState();
                break;
            case BossStates.MOVE_RIGHT:
                UpdateMoveRightState();
                break;
            case BossStates.DEAD:
                UpdateDeadState();
                break;
        }

        
    }

    
    //MOVE STATES UPDATE

    public virtual void UpdateIdleState()
    {
        // idleTime counts down from its Inspector value. IDLE is entered only from MOVE_TO_SCREEN,
        // which is entered only from Start, so the pause happens once.
        idleTime -= Time.deltaTime;


        if(idleTime <= 0)
        {

            currentState = BossStates.MOVE_LEFT;
        }
    }

    public virtual void UpdateMoveToScreenState()
    {
        // MoveTowards moves at most moveSpeed * deltaTime per frame and never overshoots. For
        // example, moveSpeed 3 at 60 frames per second gives 0.05 units per frame.
        transform.position = Vector2.MoveTowards(transform.position, waypoint.transform.position, moveSpeed * Time.deltaTime);
        // Hands over to IDLE within 0.5 units of the entry waypoint.
        if (Vector2.Distance(transform.position, waypoint.transform.position) < 0.5f)
        {
            currentState = BossStates.IDLE;
        }

    }

    public virtual void UpdateMoveLeftState()
    {
        Attack1();
        
        transform.position = Vector2.MoveTowards(transform.position, waypointLeft.transform.position, moveSpeed * Time.deltaTime);
        if (Vector2.Distance(transform.position,waypointLeft.transform.position) < 0.5f)
        {
            // The same 0.5-unit hand-over turns the boss around, so MOVE_LEFT and MOVE_RIGHT
            // alternate with no exit between them.
            currentState = BossStates.MOVE_RIGHT;
        }

    }

    public virtual void UpdateMoveRightState()
    {
        Attack1();
        transform.position = Vector2.MoveTowards(transform.position, waypointRight.transform.position, moveSpeed * Time.deltaTime);
        if (Vector2.Distance(transform.position, waypointRight.transform.position) < 0.5f)
        {
            currentState = BossStates.MOVE_LEFT;
        }

    }

    public virtual void UpdateDeadState()
    {
        Destroy(gameObject);
    }

    //ATTACK

    void Attack1()
    {
        // Three calls per frame still give at most one projectile, because the first successful
        // call pushes nextFire past the current Time.time.
        for (int i = 0; i < 3; i++)
        {
            ShootProjectile();
        }
    }

    public void ShootProjectile(){

        if (Time.time > nextFire)
        {
            // Example: with fireRate 0.5, a shot at time 10.0 sets nextFire to 10.5, so the next
            // shot comes on the first frame after 10.5.
            nextFire = Time.time + fireRate;

            GameObject newProjectile = Instantiate(projectile, transform.position, Quaternion.identity);
            newProjectile.transform.SetParent(transform);
        }
    }
}
