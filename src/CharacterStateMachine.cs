using UnityEngine;

public class CharacterStateMachine : MonoBehaviour
{
    /// <summary>
    /// The two states a character can be in: idle or running.
    /// </summary>
    public enum characterState
    {
        IDLE,
        RUN
    }

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
