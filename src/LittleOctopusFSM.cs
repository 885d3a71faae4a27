using UnityEngine;

/// <summary>
/// Runs a little octopus through baseFSM's overrides. Initialize starts it in Attack, and only the
/// Attack handler has a body, so the octopus moves straight toward target every frame at
/// movementSpeed. The StandBy, Chase and Dead branches do nothing.
/// </summary>
public class LittleOctopusFSM : baseFSM
{
    //animation
    public float timer = 0f;
    public float delay = 5f;

    public enum FSMState
    {
        None,
        StandBy,
        Chase,
        Attack,
        Dead,
    }

    public FSMState curState;

    protected override void Initialize()
    {
        curState = FSMState.Attack;
    }

    protected override void FSMUpdate()
    {
        switch (curState)
        {
            case FSMState.StandBy:
                UpdateStandbyState();
                break;
            case FSMState.Chase:
                UpdateChaseState();
                break;
            case FSMState.Attack:
                UpdateAttackState();
                break;

            case FSMState.Dead:
                UpdateDeadState();
                break;

        }
    }

    protected void UpdateStandbyState()
    {

    }

    protected void UpdateChaseState()
    {

 

    }
    protected void UpdateAttackState()
    {
        Debug.Log("Attacking");

        // MoveTowards never overshoots, so the octopus follows target as it moves and stops on its
        // position when it reaches it.
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, movementSpeed * Time.deltaTime);
    }
    protected void UpdateDeadState()
    {

    }



}
