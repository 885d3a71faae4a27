/*
 * Handles trigger hits on a boss projectile. Hitting the player spawns an explosion under the
 * spawn manager, removes the projectile and calls TakeDamage on the player. A player bullet that
 * hits it adds 1 point and removes only the projectile, so the bullet keeps flying.
 */
using UnityEngine;

public class ProjectileCollider : MonoBehaviour
{

    public GameObject Spawner;
    public GameObject Playah;
    public GameObject explosionPlayer;
    // Start is called before the first frame update
    void Start()
    {
        Spawner = GameObject.FindGameObjectWithTag("Spawnmanager");
        Playah = GameObject.FindGameObjectWithTag("Player");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {

            Instantiate(explosionPlayer, Spawner.transform);
            Debug.Log("Player Hit");
            Destroy(gameObject);
            other.SendMessage("TakeDamage");
        }
        if (other.gameObject.CompareTag("Playerbullet"))
        {
            Debug.Log("Player bullet Hit");
            Playah.GetComponent<PlayerScore>().AddScore(1);
            Destroy(gameObject);
        }

    }
}
