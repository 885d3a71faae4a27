/*
 * Waits until the boss is within 0.4 units, then moves this object back and forth between leftWall
 * and rightWall. It turns around within 0.8 units of each wall. Distances use Vector2.Distance, so
 * z is ignored.
 */
using UnityEngine;

public class WaypointMovement : MonoBehaviour
{
    public GameObject boss;
    public Transform leftWall;
    public Transform rightWall;
    public float moveTime;

    private float startTime;
    private float moveSpeed = 1;

    public enum States
    {
        Idle,
        MoveLeft,
        MoveRight
    }

    private States currentState = States.Idle;

    // Start is called before the first frame update
    private void Start()
    {
        startTime = Time.time;
        currentState = States.Idle;
    }

    // Update is called once per frame
    private void Update()
    {
        switch (currentState)
        {
            case States.Idle:
                Idle();
                break;
            case States.MoveLeft:
                MoveLeft();
                break;
            case States.MoveRight:
                MoveRight();
                break;
        }
    }

    private void Idle()
    {
        Debug.Log(Vector2.Distance(transform.position, boss.transform.position));
        if (Vector2.Distance(transform.position,
            boss.transform.position) < 0.4f) currentState = States.MoveLeft;
    }
    private void MoveLeft()
    {
        // With moveSpeed 1, the object covers deltaTime of the remaining distance each frame,
        // which cuts that distance by about 63 percent per second. From 10 units, it takes about
        // 2.5 seconds to get within 0.8. The approach slows near the wall and never quite arrives,
        // so the turn uses a distance threshold.
        transform.position = Vector3.LerpUnclamped(transform.position, leftWall.transform.position, moveSpeed * Time.deltaTime);
        Debug.Log(Vector2.Distance(transform.position,
            leftWall.transform.position));
        if (Vector2.Distance(transform.position, leftWall.transform.position) < 0.8f) currentState = States.MoveRight;
    }
    private void MoveRight()
    {
        transform.position = Vector3.LerpUnclamped(transform.position, rightWall.transform.position, moveSpeed * Time.deltaTime);
        Debug.Log(Vector2.Distance(transform.position,
            rightWall.transform.position));

        if (Vector2.Distance(transform.position, rightWall.transform.position) < 0.8f) currentState = States.MoveLeft;
    }
}
