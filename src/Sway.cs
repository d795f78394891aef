/*
 * Tilts this object's local rotation toward the mouse movement on each unpaused frame, easing back
 * to its start rotation when the mouse is still.
 */
using UnityEngine;

public class Sway : MonoBehaviour
{
    public PauseGame pg;

    public float intensity;
    public float smooth;

    private Quaternion origin_rotation;
    private void Start()
    {
        origin_rotation = transform.localRotation;
    }

    private void Update()
    {
        if(!pg.GameIsPaused)
        {
            UpdateSway();
        }
    }

    private void UpdateSway()
    {
        float t_x_mouse = Input.GetAxis("Mouse X");
        float t_y_mouse = Input.GetAxis("Mouse Y");

        Quaternion t_x_adj = Quaternion.AngleAxis(-intensity * t_x_mouse, Vector3.up);
        Quaternion t_y_adj = Quaternion.AngleAxis(intensity * t_y_mouse, Vector3.right);
        Quaternion target_rotation = origin_rotation * t_x_adj * t_y_adj;

        // Example: smooth 10 at 60 fps moves about a sixth of the remaining way each frame. Paused
        // frames skip this, so the tilt freezes where it is.
        transform.localRotation = Quaternion.Lerp(transform.localRotation, target_rotation, Time.deltaTime * smooth);
    }
}
