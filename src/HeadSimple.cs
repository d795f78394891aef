using UnityEngine;

/// <summary>
/// Snaps straight onto the target when activated, but eases back to its start rotation when not.
/// </summary>
public class HeadSimple : MonoBehaviour
{
    public float rotSpeed = 0.05f;
    public bool activated;
    public Transform target;
    public Quaternion original;

    // Start is called before the first frame update
    void Start()
    {
        original = transform.rotation;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (activated)
        {
            transform.LookAt(target);
        }
        else
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, original, rotSpeed);
        }
    }
}
