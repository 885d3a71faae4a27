/*
 * Handles trigger hits on a boss. Player contact damages the player and removes the boss. Each
 * player bullet scores 10 and takes one point from the BossFSM life counter on the same object.
 * Spawner and Playah are found by tag in Start, so both tagged objects must exist when the boss
 * spawns.
 */
using UnityEngine;

public class BossCollider : MonoBehaviour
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
            // object rather than at the boss.
            Instantiate(explosionPlayer, Spawner.transform);
            Debug.Log("Player Hit");
            Spawner.GetComponent<SpawnManager>().remainingAlive -= 1;
            // Destroy takes effect at the end of the frame, so the SendMessage call below still
            // runs.
            Destroy(gameObject);
            other.SendMessage("TakeDamage");
        }
        if (other.gameObject.CompareTag("Playerbullet"))
        {
            
            Debug.Log("Player bullet Hit");
            Playah.GetComponent<PlayerScore>().AddScore(10);
            GetComponent<BossFSM>().currentlife -= 1;
            if (GetComponent<BossFSM>().currentlife == 0)
            {
                Spawner.GetComponent<SpawnManager>().remainingAlive -= 1;
                Destroy(gameObject);
            }
            Destroy(other.gameObject);
            
        }

    }
}
