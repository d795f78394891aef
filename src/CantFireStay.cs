/*
 * Keeps gs.canFireGun false while a Player-tagged collider stays in this trigger, and sets it true
 * when that collider exits.
 */
using UnityEngine;

public class CantFireStay : MonoBehaviour
{
    public GunSystem gs;
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gs.canFireGun = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gs.canFireGun = true;
        }
    }
}
