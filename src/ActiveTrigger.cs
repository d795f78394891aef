/*
 * When a Player-tagged collider enters this trigger, the linked object is activated and this
 * object deactivates itself, so the hand-off happens only once.
 */
using UnityEngine;

public class ActiveTrigger : MonoBehaviour
{
    public GameObject uenoTrigger;
    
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
            uenoTrigger.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
