/*
 * Lets the player swap weapons with a crate. Update shows the player-held model that matches
 * gm.currentWeapon and the crate model for weaponInBox, and sets timeToWait from the crate's
 * contents. Interact swaps the crate's weapon with the player's, plays the pickup clip of the
 * weapon now in the crate, and disables the collider for timeToWait so the swap cannot repeat at
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponCrate : Interactable
{
    public GameManager gm;
    public PlayerInteract pi;
    [SerializeField] private Animator nambuAnim;
    [SerializeField] private Animator ariAnim;
    [SerializeField] private Animator typeAnim;

    public AudioClip pistol;
    public AudioClip rifle;
    public AudioClip type100;
    public AudioSource pickup;
    public AudioSource reloadNam;
    public AudioSource reloadAri;
    public AudioSource reloadType;

    public GameObject myNam;
    public GameObject myAri;
    public GameObject myType;
    public GameObject namWeap;
    public GameObject rifleWeap;
    public GameObject type100weap;
    public Collider thisCollider;
    public float timeToWait;
    public int weaponInBox;
    public int lastWeaponInBox;
    // Start is called before the first frame update
    private void Start()
    {
        gm = GameManager.gameManagerInstance;
        lastWeaponInBox = weaponInBox;
    }

    // Update is called once per frame
    private void Update()
    {
        // Refreshed at the start of every Update, so during Interact it still holds the crate's
        // contents from before the swap, which become the player's weapon.
        lastWeaponInBox = weaponInBox;

        if (timeToWait <= 0f)
        {
            timeToWait = 0.0f;
        }

        // The held-weapon models are only updated while the crate holds something; values of
        // currentWeapon other than 1 to 3 change nothing.
        if (weaponInBox != 0)
        {
            if (gm.currentWeapon == 1)
            {
                myNam.SetActive(true);
                myAri.SetActive(false);
                myType.SetActive(false);
            }

            if (gm.currentWeapon == 2)
            {
                myNam.SetActive(false);
                myAri.SetActive(true);
                myType.SetActive(false);
            }

            if (gm.currentWeapon == 3)
            {
                myNam.SetActive(false);
                myAri.SetActive(false);
                myType.SetActive(true);
            }
        }

        // An empty crate hides all three models and gets no collider cooldown; values above 3
        // change neither the models nor timeToWait.
        if (weaponInBox == 0)
        {
            namWeap.SetActive(false);
            rifleWeap.SetActive(false);
            type100weap.SetActive(false);
            timeToWait = 0.0f;
        }
        if (weaponInBox == 1)
        {
            namWeap.SetActive(true);
            rifleWeap.SetActive(false);
            type100weap.SetActive(false);
            timeToWait = 2.09f;
        }
        if(weaponInBox == 2)
        {
            namWeap.SetActive(false);
            rifleWeap.SetActive(true);
            type100weap.SetActive(false);
            timeToWait = 3.21f;
        }
        if(weaponInBox == 3)
        {
            namWeap.SetActive(false);
            rifleWeap.SetActive(false);
            type100weap.SetActive(true);
            timeToWait = 2.34f;
        }
    }

    protected override void Interact()
    {
        reloadNam.Stop();
        reloadAri.Stop();
        reloadType.Stop();

        // Swaps contents: the crate takes gm.lastSavedWeapon and the player takes lastWeaponInBox.
        // An empty crate skips the swap, so nothing is exchanged and no clip plays.
        if (weaponInBox != 0)
        {
            weaponInBox = gm.lastSavedWeapon;
            gm.currentWeapon = lastWeaponInBox;
        }

        if (weaponInBox == 1)
        {
            pickup.PlayOneShot(pistol, 1 * gm.sfxVol);
        }
        if (weaponInBox == 2)
        {
            pickup.PlayOneShot(rifle, 1 * gm.sfxVol);
        }
        if (weaponInBox == 3)
        {
            pickup.PlayOneShot(type100, 1 * gm.sfxVol);
        }

        StartCoroutine(DisableHitbox());
    }

    /// <summary>
    /// timeToWait still reflects the weapon the player just took, because Update has not yet run
    /// since the swap. Example: taking weapon 2 disables the collider for 3.21 seconds.
    /// </summary>
    IEnumerator DisableHitbox()
    {
        thisCollider.enabled = false;
        yield return new WaitForSeconds(timeToWait);
        thisCollider.enabled = true;
    }
}
