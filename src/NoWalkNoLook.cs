/*
 * Pauses and resumes game time while locking mouse look: FreezeTime sets the flag that Update
 * enforces each frame by zeroing sensitivity, and StartTime clears it and restores sensitivity to
 * 2.
 */
using UnityEngine;

public class NoWalkNoLook : MonoBehaviour
{
    public FirstPersonController fpc;
    public bool DisableMovement;
    // Update is called once per frame
    void Update()
    {
        if(DisableMovement){
            fpc.m_MouseLook.XSensitivity = 0;
            fpc.m_MouseLook.YSensitivity = 0;
        }
    }

    public void FreezeTime(){
        Time.timeScale = 0f;
        DisableMovement = true;
    }

    public void StartTime(){
        Time.timeScale = 1f;
        DisableMovement = false;
        fpc.m_MouseLook.XSensitivity = 2;
        fpc.m_MouseLook.YSensitivity = 2;
    }
}
