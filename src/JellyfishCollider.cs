/*
 * Handles trigger hits on a jellyfish. Touching the player and being hit by a player bullet both
 * remove it and lower SpawnManager.remainingAlive by one, which the wave loop waits on. A bullet
 * hit also scores 10 and destroys the bullet.
 */
using UnityEngine;

public class JellyfishCollider : MonoBehaviour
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
            // The explosion becomes a child of the spawn manager, so it is placed relative to that
            // object rather than at the jellyfish.
            Instantiate(explosionPlayer, Spawner.transform);
            Debug.Log("Player Hit : "+ other);
            Destroy(gameObject);
            other.SendMessage("TakeDamage");
            Spawner.GetComponent<SpawnManager>().remainingAlive -= 1;
        }
        if (other.gameObject.CompareTag("Playerbullet"))
        {
            Debug.Log("Player bullet Hit");
            Spawner.GetComponent<SpawnManager>().remainingAlive -= 1;
            Playah.GetComponent<PlayerScore>().AddScore(10);
            Destroy(gameObject);
            Destroy(other.gameObject);
        }

    }
}
