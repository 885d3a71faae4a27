using UnityEngine;
using UnityEngine.UI;

public class PlayerSwitch : MonoBehaviour
{

    public GameObject waveBoard;
    public AudioSource _AudioSource;
    public AudioClip _AudioClip1, _AudioClip2;
    // Start is called before the first frame update
    void Start()
    {

        // The scene needs an object tagged Spawnmanager that carries a SpawnManager component, or
        // Start throws.
        waveBoard = GameObject.FindGameObjectWithTag("Spawnmanager");
       

        float waveCount = waveBoard.GetComponent<SpawnManager>().waveCount;
        _AudioSource.clip = _AudioClip1;
        _AudioSource.Play();
    }

    // Update is called once per frame
    void Update()
    {
       
        // Once the clip has played to its end, this swaps to the other clip and plays it from the
        // beginning.
        if (_AudioSource.isPlaying) return;
        if (_AudioSource.clip == _AudioClip1)
        {
            _AudioSource.clip = _AudioClip2;
            _AudioSource.Play();
        }
        else {
            _AudioSource.clip = _AudioClip1;
            _AudioSource.Play();
        }
    }
}
