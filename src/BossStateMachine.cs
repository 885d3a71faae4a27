/*
 * Moves an object toward a waypoint with an easing factor that grows over time, and fires a bullet
 * at a fixed frame interval.
 */
using UnityEngine;

public class BossStateMachine : MonoBehaviour
{
    public GameObject waypoint;
    public Transform player;
    public GameObject bullet;
    public Transform enemyPos;
    public float moveTime;

    private float startTime;
    private int cooldown;

    private float moveSpeed = 2;

    public enum States
    {
        Move,
        Attack
    }

    private States currentState = States.Move;

    private void Start()
    {
        startTime = Time.time;
        currentState = States.Move;

        cooldown = 300;
    }

    private void Update()
    {
        switch (currentState)
        {
            case States.Move:
                Move();
                break;
            case States.Attack:
                Attack();
                break;
        }
        // This is recomputed after Move, so each frame moves with the previous frame's value. For
        // example, moveTime 4 gives 0.5 after 2 seconds, and the value keeps growing.
        moveSpeed = (Time.time - startTime) / moveTime;
        // cooldown counts frames, not seconds: 300 frames is 5 seconds at 60 frames per second and
        // longer at lower frame rates.
        cooldown--;
        if (cooldown <= 0)
        {
            Attack();
            cooldown = 300;
        }

    }

    private void Move()
    {
        // The object covers moveSpeed * deltaTime of the remaining distance. The fraction is not
        // clamped, so a value above 1 places the object past the waypoint.
        transform.position = Vector2.LerpUnclamped(transform.position, waypoint.transform.position, moveSpeed * Time.deltaTime);
    }

    private void Attack()
    {
        int attackRng = Random.Range(1, 100);
        Shoot();

    }

    private void Shoot()
    {
        Instantiate(bullet, transform.position, Quaternion.identity);

    }
}
