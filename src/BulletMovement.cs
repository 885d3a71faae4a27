using UnityEngine;

public class BulletMovement : MonoBehaviour
{
    public GameObject player;

    public float moveTime;

    private float startTime;
    private float moveSpeed;

    // Start is called before the first frame update
    private void Start()
    {
        startTime = Time.time;
        // This overrides any value set in the Inspector.
        moveTime = 0.25f;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    private void Update()
    {
        Move();
    }

    private void Move()
    {
        // The bullet turns every frame so that forward points at the player, which makes it home
        // in rather than fly straight.
        transform.LookAt(player.transform);
        // Speed rises with age. With moveTime 0.25, a bullet that is 0.5 seconds old moves at 2
        // units per second.
        moveSpeed = (Time.time - startTime) / moveTime;

        transform.position +=  transform.forward * moveSpeed * Time.deltaTime;

    }
}
