/*
 * Runs in LateUpdate, after the player has moved, and keeps the camera inside a window around the
 * player.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject Player;
    Vector3 Target = new Vector3();


    void Start()
    {
    }

    private void LateUpdate()
    {
        Target = Player.transform.position;
        Target.z = -10;
       

        // Example: with the player at x 50 and the camera at x 15, x clamps to 20. y stays within
        // -5 to 3.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x,Player.transform.position.x -30,
                                                    Player.transform.position.x +10),
                                         Mathf.Clamp(transform.position.y,-5,3),-10);

    }
}
