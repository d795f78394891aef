/*
 * Exposes five public methods, each playing one fixed AudioSource for a gun or bullet sound, with
 * no state or checks between calls.
 */
using UnityEngine;

public class SoldiersShooting : MonoBehaviour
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

    public void ShootGun()
    {
        shoot.Play();
    }

    public void GunOpen()
    {
        gunOpen.Play();
    }

    public void GunClose()
    {
        gunClose.Play();
    }

    public void Bullet1()
    {
        bullet1.Play();
    }

    public void Bullet2()
    {
        bullet2.Play();
    }
}
