/*
 * Runs a jellyfish through baseFSM's Initialize and FSMUpdate overrides. It moves to the point
 * chosen by randomTransformPoint, waits delay seconds, then homes in on target. targetTransform,
 * randomTransformPoint, movementSpeed, anim and target are inherited from baseFSM.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JellyfishFSM : baseFSM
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
        curState = FSMState.Chase;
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
        Debug.Log("On-StandBy");

        // timer is never reset, so with delay 5 the switch comes after 5 seconds of accumulated
        // standby.
        timer += Time.deltaTime;
        if (timer >= delay)
        {
            curState = FSMState.Attack;
        }

    }

    //Before Chase Coroutine
    System.Collections.IEnumerator delayTime()
    {
        yield return new WaitForSeconds(2f);
    }

    protected void UpdateChaseState()
    { 
        Debug.Log(randomTransformPoint);

        transform.position = Vector3.MoveTowards(transform.position, targetTransform[randomTransformPoint].position, movementSpeed * Time.deltaTime);

        // MoveTowards lands exactly on the point once it is within one step, so this comparison
        // becomes true on arrival. Unity's Vector3 == is also approximate.
        if (transform.position == targetTransform[randomTransformPoint].position)
        {
            curState = FSMState.StandBy;

        }
        

    }
    protected void UpdateAttackState()
    {
        Debug.Log("Attacking");
        // Attack has no exit in this class, so the jellyfish keeps moving toward target every
        // frame.
        anim.SetFloat("Jellyfish_Anim", 1);
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, movementSpeed * Time.deltaTime);
    }
    protected void UpdateDeadState()
    {

    }


}
