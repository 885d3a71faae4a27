using UnityEngine;

/// <summary>
/// The base of the enemies' state machines. Start finds the Player, picks one of the targetTransform
/// points and calls Initialize; Update calls FSMUpdate.
/// </summary>
public class baseFSM : MonoBehaviour
{
    public GameObject target;
    public Transform[] targetTransform;
    public int randomTransformPoint;

    public float movementSpeed;
    public float nextFire;
    public float fireRate;

    public Animator anim;

    protected virtual void Initialize()
    {
    }

    protected virtual void FSMUpdate()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        // A spawned prefab can't be handed scene objects, so the Player is looked up by its tag.
        target = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        randomTransformPoint = Random.Range(0, targetTransform.Length);
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        FSMUpdate();
    }
}
