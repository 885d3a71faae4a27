using UnityEngine;


public class ProjectileScript : MonoBehaviour
{
    private Transform target;

    private Vector3 Direction;
    private Vector3 NormalizedDirection;
    // Start is called before the first frame update
    void Start()
    {
        // The projectile must be spawned as a child of a BossFSM, and its target is read from
        // targetPlayer only once, on Start.
        target = GetComponentInParent<BossFSM>().targetPlayer.transform;
        Direction = target.position - transform.position;
        // The direction is fixed at spawn, so the shot flies toward where the player stood, at 8
        // units per second.
        NormalizedDirection = Direction.normalized;

    }

    // Update is called once per frame
    void Update()
    {
         transform.position += NormalizedDirection * 8 * Time.deltaTime;
    }
}
