/*
 * Handles trigger hits on a little octopus. Player contact removes it and calls TakeDamage on the
 * player. A player bullet removes both it and the bullet and adds 30 points.
 * SpawnManager.remainingAlive is not changed here.
 */
using UnityEngine;

public class LittleOctopusCollider : MonoBehaviour
{
    public GameObject Spawner;
    public GameObject Playah;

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
            Debug.Log("Player Hit");
            Destroy(gameObject);
            other.SendMessage("TakeDamage");
        }
        if (other.gameObject.CompareTag("Playerbullet"))
        {
            Debug.Log("Player bullet Hit");
            Destroy(gameObject);
            Destroy(other.gameObject);
            Playah.GetComponent<PlayerScore>().AddScore(30);
        }

    }
}
