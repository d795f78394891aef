/*
 * Swaps weapons between the player and a box on interaction, with GameManager holding the player's
 * weapon numbers. Update mirrors the box's contents in the scene. The first interaction also
 * advances the objective UI, removes the gun blocker, disables the hitbox collider and starts the
 * controller's cinematic walk.
 */
using UnityEngine;

public class WeaponBoxUpdate : Interactable
{
    public GameManager gm;
    public GameObject myAri;
    public GameObject rifleWeap;
    public GameObject canvasUpdate2;
    public GameObject canvasUpdate3;
    public GameObject[] pauseUpdate2;
    public GameObject[] pauseUpdate3;
    public GameObject gunBlocker;
    public Collider gunHitbox;
    public int weaponInBox;
    public int lastWeaponInBox;
    public bool interacted;

    public FirstPersonController fpc;

    public AudioClip rifle;
    public AudioSource pickup;
    
    private void Start()
    {
        gm = GameManager.gameManagerInstance;
        lastWeaponInBox = weaponInBox;
    }

    private void Update()
    {
        // Refreshed every frame, so when Interact runs it still holds the box's contents from
        // before the swap.
        lastWeaponInBox = weaponInBox;
        
        if (gm.currentWeapon == 2)
        {
            myAri.SetActive(true);
        }

        if (weaponInBox == 0)
        {
            rifleWeap.SetActive(false);
        }

        if (weaponInBox == 2)
        {
            rifleWeap.SetActive(true);
        }
    }

    protected override void Interact()
    {
        // Example: the box holds 2 and gm.lastSavedWeapon is 0. After these two lines the box
        // holds 0 and the player's current weapon is 2, so Update then shows myAri and hides
        // rifleWeap.
        weaponInBox = gm.lastSavedWeapon;
        gm.currentWeapon = lastWeaponInBox;
        
        if (weaponInBox == 2)
        {
            // The volume is scaled by gm.sfxVol.
            pickup.PlayOneShot(rifle, 1f * gm.sfxVol);
        }

        if (!interacted)
        {
            canvasUpdate2.SetActive(false);
            canvasUpdate3.SetActive(true);
            for (int i2 = 0; i2 < pauseUpdate2.Length; i2++)
            {
                pauseUpdate2[i2].SetActive(false);
            }
            for (int i3 = 0; i3 < pauseUpdate3.Length; i3++)
            {
                pauseUpdate3[i3].SetActive(true);
            }
            gunBlocker.SetActive(false);
            // PlayerStop sets this same flag back to false.
            fpc.m_CinematicWalking = true;
            gunHitbox.enabled = false;
            interacted = true;
        }
    }
}
