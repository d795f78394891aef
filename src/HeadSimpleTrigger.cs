/*
 * Keeps hs.activated true only while a Player-tagged collider is inside this trigger, setting it
 * on enter and clearing it on exit.
 */
using UnityEngine;

public class HeadSimpleTrigger : MonoBehaviour
{
    public HeadSimple hs;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            hs.activated = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            hs.activated = false;
        }
    }
}
