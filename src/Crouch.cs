using UnityEngine;

/// <summary>
/// isCrouching is true while the crouch key is held; the view lowers by crouchDepth with it.
/// </summary>
public class Crouch : MonoBehaviour
{
    public bool isCrouching;
    public KeyCode crouchKey = KeyCode.LeftControl;
    public float crouchDepth = 0.8f;

    private void Update()
    {
        bool held = Input.GetKey(crouchKey);
        if (held != isCrouching)
        {
            transform.position += (held ? Vector3.down : Vector3.up) * crouchDepth;
            isCrouching = held;
        }
    }
}
