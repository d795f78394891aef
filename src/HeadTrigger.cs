/*
 * Sets hl.activated to true when a Player-tagged collider enters this trigger and back to false
 * when it leaves, so the flag tracks whether the player is inside.
 */
using UnityEngine;

public class HeadTrigger : MonoBehaviour
{
    public HeadLookAt hl;
    
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            hl.activated = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            hl.activated = false;
        }
    }
}
