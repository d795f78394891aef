using System;
using UnityEngine;

/// <summary>
/// Walks the player from the input axes and turns it with the mouse. Cinematic walking moves it
/// forward by itself; no-walking stops it.
/// </summary>
public class FirstPersonController : MonoBehaviour
{
    public bool m_CinematicWalking;
    public bool m_NoWalking;
    public float m_WalkSpeed = 5f;
    public MouseLook m_MouseLook;

    private void Update()
    {
        m_MouseLook.LookRotation(transform);

        if (m_NoWalking)
        {
            return;
        }

        float vertical = m_CinematicWalking ? 1f : Input.GetAxis("Vertical");
        float horizontal = Input.GetAxis("Horizontal");

        // Walking stays on the ground plane whatever the pitch of the view: the view's right axis
        // stays level, and the way the player faces is a quarter turn left of it, even looking straight up.
        Vector3 right = transform.right;
        right.y = 0;
        Vector3 forward = Quaternion.AngleAxis(-90f, Vector3.up) * right;
        Vector3 move = forward.normalized * vertical + right.normalized * horizontal;
        transform.position += move * m_WalkSpeed * Time.deltaTime;
    }
}

/// <summary>
/// Turns the view with the mouse: yaw about the world's up axis, pitch about the view's own right
/// axis, each scaled by its sensitivity. The pitch stops at straight up and straight down.
/// </summary>
[Serializable]
public class MouseLook
{
    public float XSensitivity = 2f;
    public float YSensitivity = 2f;

    public void LookRotation(Transform character)
    {
        float yRot = Input.GetAxis("Mouse X") * XSensitivity;
        float xRot = Input.GetAxis("Mouse Y") * YSensitivity;
        float pitch = Mathf.Asin(Mathf.Clamp(character.forward.y, -1f, 1f)) * Mathf.Rad2Deg;
        xRot = Mathf.Clamp(xRot, -90f - pitch, 90f - pitch);

        character.localRotation = Quaternion.Euler(0f, yRot, 0f) * character.localRotation * Quaternion.Euler(-xRot, 0f, 0f);
    }
}
