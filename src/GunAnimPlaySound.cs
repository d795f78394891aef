/*
 * Gives public hooks that play weapon sounds, flash the muzzle, refill the magazine, and set flags
 * or weapon codes on the GunSystem and GameManager. Each hook makes one small change when it is
 * invoked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunAnimPlaySound : MonoBehaviour
{
    public GameManager gm;
    public GunSystem gs;

    public AudioSource shoot;
    public AudioSource gunOpen;
    public AudioSource gunClose;
    public AudioSource reload;
    public AudioSource melee;
    public AudioSource[] pickup;

    public ParticleSystem[] nonAutoMuzzle;

    public Light[] flash;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.gameManagerInstance;
    }

    public void ShootGun()
    {
        shoot.Play();
    }

    public void GunCheckAmmoOpen()
    {
        gunOpen.Play();
    }

    public void GunCheckAmmoClose()
    {
        gunClose.Play();
    }

    public void ReloadWeapon()
    {
        reload.Play();
    }

    public void MeleeAttack()
    {
        melee.Play();
    }

    public void PickupSound()
    {
        pickup[0].Play();
    }

    public void PlayTail()
    {
        // The tail sound plays only for an automatic gun whose magazine is empty.
        if(gs.ammo == 0 && gs.isAutomatic)
        {
            gs.tail[0].Play();
        }
    }

    public void PlayMuzzle()
    {
         StartCoroutine(MuzzleFlash());
    }

    public void SubtractReserveAmmo()
    {
        // Example: with cap 8 and ammo 3 this is 5. With 10 in reserve, ammo becomes 8 and reserve
        // 5; with only 2 in reserve, ammo becomes 5 and reserve 0.
        int extraAmmo = gs.ammoCap - gs.ammo;

        // Nothing changes when the reserve is empty or the magazine is already full.
        if(gs.reserveAmmo > 0 && gs.ammo < gs.ammoCap)
        {
            if(extraAmmo <= gs.reserveAmmo)
            {
                gs.ammo += extraAmmo;
                gs.reserveAmmo -= extraAmmo;
            }
            else
            {
                gs.ammo += gs.reserveAmmo;
                gs.reserveAmmo = 0;
            }
        }
    }

    public void SetPistol()
    {
        // SetPistol, SetRifle and SetType100 store 1, 2 and 3 in currentWeapon.
        gm.currentWeapon = 1;
    }

    public void SetRifle()
    {
        gm.currentWeapon = 2;
    }

    public void SetType100()
    {
        gm.currentWeapon = 3;
    }

    public void CanFire()
    {
        gs.canFireGun = true;
    }

    public void NoFire()
    {
        gs.canFireGun = false;
    }

    public void PickUp()
    {
        gs.isPickingUp = true;
    }

    public void NoPickUp()
    {
        gs.isPickingUp = false;
    }

    private IEnumerator MuzzleFlash()
    {
        // Turns the light on and emits one particle, then turns the light off after 0.05 seconds.
        flash[0].enabled = true;
        nonAutoMuzzle[0].Emit(1);
        yield return new WaitForSeconds(0.05f);
        flash[0].enabled = false;
    }
}
