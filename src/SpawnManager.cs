/*
 * Runs the wave loop. When no tracked enemy is alive, it waits waitToWave seconds, then starts the
 * next wave: either a staggered batch of regular enemies or, on a boss wave, one boss. It switches
 * the music clip to match. remainingAlive is raised here for each spawn and lowered by the enemy
 * colliders, and Update starts a new wave only when it is zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{

    
    public Text waveText;
    public Text enemyRemainingText;

    public GameObject[] enemyRoster;
    public GameObject[] bossRoster;


    public int monsterCount;
    public int waveCount = 0;
   
    public int remainingAlive = 0;

    public Transform spawnPoint;
    
    public float waitToWave;

    public float bossWaveNum = 5;

    bool bossWave;
    public float spawnInterval;
    public float spawnTime = 0;

    public AudioSource _AudioSource;
    public AudioClip _AudioClip1,_AudioClip2;
    // Start is called before the first frame update
    void Start()
    {

        

        _AudioSource.clip = _AudioClip1;
        
        _AudioSource.Play();
    }

    // Update is called once per frame
    void Update()
    {

        if (remainingAlive == 0)
        {
          
                // spawnTime builds up only while remainingAlive is 0. For example, waitToWave 3
                // gives a 3-second pause after a cleared wave.
                if (waitToWave <= spawnTime)
                {
                    waveCount+=1;
                    // monsterCount also grows on boss waves. Starting from 0, wave 4 spawns 4
                    // enemies, wave 5 is the boss and wave 6 spawns 6.
                    monsterCount+=1;
                if (waveCount != bossWaveNum)
                {
                    if (_AudioSource.clip == _AudioClip2) { 
                        _AudioSource.clip = _AudioClip1;
                        _AudioSource.Play();
                    }
                    _AudioSource.clip = _AudioClip1;
                    spawnTime = 0;
                    StartCoroutine(SpawnWave());
                }
                else
                {
                    if (_AudioSource.clip == _AudioClip1) { 
                        _AudioSource.clip = _AudioClip2;
                        _AudioSource.Play();

                        
                    }
                    SpawnBoss();
                    
                    // spawnTime is not reset in this branch, so the wave after a boss starts
                    // without the waitToWave pause. The next bosses come at waves 10 and 15.
                    bossWaveNum += 5;
                }
                }else
                {
                    spawnTime += Time.deltaTime;
                }
        }

    }

    IEnumerator SpawnWave()
    {
        // The first spawn and remainingAlive++ run inside StartCoroutine before the first yield,
        // so the count is already non-zero when Update next checks it.
        for (int i = 0; i < monsterCount; i++)
        {
        
            int enemyType = Random.Range(0, enemyRoster.Length);
            // Waves 1 to 4 use fixed roster entries 0, 3, 2 and 1, so enemyRoster needs at least
            // four entries. Later waves pick at random.
            if(waveCount == 1)
            {
                enemyType = 0;
            }
            if(waveCount == 2)
            {
                enemyType = 3;
            }
            if (waveCount == 3)
            {
                enemyType = 2;
            }
            if (waveCount == 4)
            {
                enemyType = 1;
            }
            // The integer Random.Range excludes its upper bound, so x is a whole number from -8 to
            // 7.
            Instantiate(enemyRoster[enemyType], new Vector2(Random.Range(-8, 8), spawnPoint.position.y), Quaternion.identity);
            remainingAlive++;
            yield return new WaitForSeconds(spawnInterval);
        }

    }

  
    public void DeductRemainingAlive(int count)
    {
        remainingAlive = remainingAlive - count;
    }
    public void SpawnBoss()
    {
        int bossType = Random.Range(0, bossRoster.Length);
        Instantiate(bossRoster[bossType], new Vector2(Random.Range(-8, 8), spawnPoint.position.y), Quaternion.identity);
        remainingAlive++;
       
    }
}
