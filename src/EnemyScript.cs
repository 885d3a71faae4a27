using UnityEngine;

/// <summary>
/// Unity calls Start once before the first Update, then calls Update every frame.
/// </summary>
public class EnemyScript : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }
}
