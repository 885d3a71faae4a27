using UnityEngine;

public class BulletScript : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // Snaps the object to (0, -1, 0) on start, whatever position it was spawned at.
        transform.position = Vector2.down;
    }

    // Update is called once per frame
    private void Update()
    {

    }
}
