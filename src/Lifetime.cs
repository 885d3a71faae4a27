using UnityEngine;

public class Lifetime : MonoBehaviour
{
    public float lifeDuration;
    // Update is called once per frame
    void Update()
    {
        // Schedules this object's removal lifeDuration seconds after the call.
        Destroy(gameObject,lifeDuration);
    }


}
