/*
 * When the player enters, enables the gun hitbox, shows the update canvas, hides the first
 * pause-menu list and shows the second. It then deactivates itself.
 */
using UnityEngine;

public class GunTrigger : MonoBehaviour
{
    public GameObject gunHitbox;
    public GameObject canvasUpdate;
    public GameObject[] pauseUpdate1;
    public GameObject[] pauseUpdate2;
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gunHitbox.SetActive(true);
            
            canvasUpdate.SetActive(true);
            for (int i1 = 0; i1 < pauseUpdate1.Length; i1++)
            {
                pauseUpdate1[i1].SetActive(false);
            }
            for (int i2 = 0; i2 < pauseUpdate2.Length; i2++)
            {
                pauseUpdate2[i2].SetActive(true);
            }
            
            // Deactivating this trigger's own object stops any further OnTriggerEnter calls, so
            // the updates above happen once.
            gameObject.SetActive(false);
        }
    }
}
