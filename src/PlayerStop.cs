/*
 * Any collider entering this trigger ends the controller's cinematic walk and sets its no-walking
 * flag.
 */
using UnityEngine;

public class PlayerStop : MonoBehaviour
{
    public FirstPersonController fpc;
    public AudioSource fpsSource;

    private void OnTriggerEnter(Collider other)
    {
        fpc.m_CinematicWalking = false;
        fpc.m_NoWalking = true;
    }
}
