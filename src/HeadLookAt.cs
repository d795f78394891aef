using UnityEngine;

/// <summary>
/// Turns the head smoothly toward the target when activated and back to its start rotation
/// otherwise; this runs in LateUpdate so it overrides the animation's pose.
/// </summary>
public class HeadLookAt : MonoBehaviour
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
            Vector3 dir = (target.position - transform.position).normalized;
            // rotSpeed is a per-frame fraction, so the speed of turning depends on frame rate;
            // 0.05 closes 5% of the remaining angle each frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dir), rotSpeed);
        }
        else
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, original, rotSpeed);
        }
    }
}
