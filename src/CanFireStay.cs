/*
 * Each physics step a Player-tagged collider stays inside this trigger, gs.canFireGun is set back
 * to true.
 */
using UnityEngine;

public class CanFireStay : MonoBehaviour
{
    public GunSystem gs;
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gs.canFireGun = true;
        }
    }
}
