/*
 * Provides the same five sound hooks as SoldiersShooting under names ending in 2. Each call plays
 * one AudioSource assigned to this component, with no state kept between calls.
 */
using UnityEngine;

public class SoldiersShooting2 : MonoBehaviour
{
    public AudioSource shoot;
    public AudioSource gunOpen;
    public AudioSource gunClose;
    public AudioSource bullet1;
    public AudioSource bullet2;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void ShootGun2()
    {
        shoot.Play();
    }

    public void GunOpen2()
    {
        gunOpen.Play();
    }

    public void GunClose2()
    {
        gunClose.Play();
    }

    public void Bullet1_2()
    {
        bullet1.Play();
    }

    public void Bullet2_2()
    {
        bullet2.Play();
    }
}
