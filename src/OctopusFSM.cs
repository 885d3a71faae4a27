/*
 * Runs an octopus through baseFSM's overrides. It moves to the point chosen by
 * randomTransformPoint, waits delay seconds, then stays in Attack and spawns jellyfish in timed
 * volleys. nextFire, fireRate, targetTransform, randomTransformPoint and movementSpeed are
 * inherited from baseFSM.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OctopusFSM : baseFSM
{
    public GameObject jellyfishSpawn;
    public Transform[] jfSpawnPoint;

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

        // timer only grows, so StandBy lasts delay seconds in total, 5 by default.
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

        // MoveTowards lands exactly on the point once it is within one step, so this equality
        // becomes true on arrival and Chase hands over to StandBy.
        if (transform.position == targetTransform[randomTransformPoint].position)
        {
            curState = FSMState.StandBy;
        }


    }
    protected void UpdateAttackState()
    {
        // Each spawn point gets a jellyfish at once, so jfSpawnPoint needs three entries.
        for (int i = 0; i < 3; i++)
        {
            // nextFire is updated only after the loop, which lets every pass clear this same check
            // within one frame.
            if (Time.time > nextFire)
            {
                Instantiate(jellyfishSpawn, jfSpawnPoint[i].position, Quaternion.identity);
         
            }
            

        }
        if (Time.time > nextFire)
        {
            // For example, with fireRate 2, three jellyfish appear every 2 seconds.
            nextFire = Time.time + fireRate;
        }
    }
    protected void UpdateDeadState()
    {

        // The object is removed after a 3-second delay.
        Destroy(gameObject, 3f);

    }



}
