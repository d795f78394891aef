/*
 * Runs the player's gun. Each frame, MyInput turns mouse and R-key input into firing, aiming,
 * melee, reloads and ammo checks, while Update mirrors the ammo counts to the GameManager, starts
 * reloads on an empty magazine and blocks interaction during busy states. Shoot spends a round and
 * raycasts against enemies, and ResetShot restores readiness after timeBetweenShooting. canFireGun
 * is shared with the fire-zone triggers, which set it from outside. State flags such as
 * isReloading, isChecking and isMelee are raised and cleared by coroutines timed from animNums.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;

public class GunSystem : MonoBehaviour
{
    public PauseGame pg;
    public Underwater uw;
    public GameManager gm;
    public GameObject firstPersonCharacter;
    public GameObject playerText;
    //Gun stats
    public float damage;
    public float timeBetweenShooting;
    public float spread;
    public float range;
    public float originalFOV;
    public float newFOV;

    private bool shooting;
    private bool readyToShoot;

    public Camera fpsCam;
    public RaycastHit rayHit;
    public LayerMask whatIsEnemy;
    public LayerMask obstructionMask;
    public LayerMask InteractMask;

    public AudioClip dry;
    public AudioSource dryFire;
    public AudioSource reload;
    public AudioSource[] tail;
    public Image crosshair;

    public bool isPickingUp;
    public bool isReloading;
    public bool isChecking;
    public bool isIronSights;
    public bool isMelee;
    public bool canFireGun;
    public bool isAutomatic;
    public int ammo;
    public int reserveAmmo;
    public int ammoCap;
    public TextMeshProUGUI ammoText;
    public TextMeshProUGUI ammoTextJP;
    public TextMeshProUGUI ammoTextSC;
    public TextMeshProUGUI ammoTextKR;
    public TextMeshProUGUI ammoTextFR;
    public TextMeshProUGUI ammoTextSP;
    public TextMeshProUGUI ammoTextBR;
    public TextMeshProUGUI ammoTextIN;
    public float rTimer;
    public float checkTimer;
    private float nextAutoReload;

    /// <summary>
    /// Timings read as [0] the wait before an empty-magazine reload, [1] the reload duration, [2]
    /// the delay before the ammo text appears and [3] the melee duration, so at least four entries
    /// are needed.
    /// </summary>
    public float[] animNums;
    public GameObject[] muzzleFlash;
    public GameObject[] bullets;
    public GameObject bulletHoleGraphic;

    public Animator myGunAnim;

    private void Start()
    {
        gm = GameManager.gameManagerInstance;
        Cursor.visible = false;
        readyToShoot = true;
        fpsCam.fieldOfView = originalFOV;

        ammoText.text = "";
        ammoTextJP.text = "";
        ammoTextSC.text = "";
        ammoTextKR.text = "";
        ammoTextFR.text = "";
        ammoTextSP.text = "";
        ammoTextBR.text = "";
        ammoTextIN.text = "";

        isReloading = false;
    }

    // Update is called once per frame
    private void Update()
    {
        MyInput();

        // The persistent GameManager receives the counts every frame, so other scripts and later
        // scenes can read them.
        gm.currentAmmo = ammo;
        gm.currentReserve = reserveAmmo;

        myGunAnim.SetInteger("ammunition", ammo);
        myGunAnim.SetInteger("reserve", reserveAmmo);

        // Capped at 1 so that holding R longer leaves the timer at the one-second threshold used
        // by MyInput.
        if (rTimer >= 1.0f)
        {
            rTimer = 1.0f;
        }

        // The ammo-check text stays on screen until rTimer returns to exactly 0, which happens
        // through CheckGunTimer, Escape or going underwater.
        if (rTimer == 0.0f)
        {
            ammoText.text = "";
            ammoTextJP.text = "";
            ammoTextSC.text = "";
            ammoTextKR.text = "";
            ammoTextFR.text = "";
            ammoTextSP.text = "";
            ammoTextBR.text = "";
            ammoTextIN.text = "";
        }

        // An empty magazine shuts off firing until a fire zone or the CanFire animation event turns
        // it back on.
        if (ammo == 0)
        {
            canFireGun = false;
            for (int i = 0; i < bullets.Length; i++)
            {
                bullets[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < bullets.Length; i++)
            {
                bullets[i].SetActive(true);
            }
        }

        // While the magazine is empty, a new auto-reload starts only once the last one has had its
        // wait and reload time, so they do not overlap.
        if (ammo == 0 && reserveAmmo > 0 && Time.time >= nextAutoReload)
        {
            nextAutoReload = Time.time + animNums[0] + animNums[1];
            StartCoroutine(OnKeyPressedOnly());
        }

        // While the gun is busy, the PlayerInteract component and the player prompt are switched
        // off, and pg.InteractOverride is raised.
        if (isChecking == true || isMelee == true || isReloading == true || readyToShoot == false || isPickingUp == true)
        {
            firstPersonCharacter.GetComponent<PlayerInteract>().enabled = false;
            playerText.SetActive(false);
            pg.InteractOverride = true;
        }
        else if (isChecking == false || isMelee == false || isReloading == false || readyToShoot == true || isPickingUp == false)
        {
            firstPersonCharacter.GetComponent<PlayerInteract>().enabled = true;
            playerText.SetActive(true);
            pg.InteractOverride = false;
        }

        // Keeps reserveAmmo from staying negative, for example after AddBullet takes more than the
        // reserve holds.
        if (reserveAmmo <= 0)
        {
            reserveAmmo = 0;
        }

        // Underwater, aiming and ammo checks are cancelled and the reload sound is stopped every
        // frame; MyInput also ignores gun input in this state.
        if (uw.isUnderwater == true)
        {
            myGunAnim.SetBool("isUnderwater", true);
            myGunAnim.SetBool("checkAmmo", false);
            myGunAnim.SetBool("ironSights", false);
            isChecking = false;
            isIronSights = false;
            rTimer = 0.0f;
            fpsCam.fieldOfView = originalFOV;
            crosshair.enabled = true;
            reload.Stop();
        }
        else
        {
            myGunAnim.SetBool("isUnderwater", false);
            if (isIronSights == false)
            {
                crosshair.enabled = true;
            }
        }
    }

    private void MyInput()
    {
        // Automatic weapons fire while the button is held, but only when firing is allowed and no
        // reload is running; in every other case one click gives one shot.
        if (isAutomatic == true && canFireGun == true && isReloading == false)
        {
            shooting = Input.GetKey(KeyCode.Mouse0);
        }
        else
        {
            shooting = Input.GetKeyDown(KeyCode.Mouse0);
        }


        // Escape cancels aiming and the ammo check; resetting rTimer makes Update clear the ammo
        // text on the next frame.
        if (Input.GetKeyDown(KeyCode.Escape) && isIronSights == true)
        {
            fpsCam.fieldOfView = originalFOV;
            isIronSights = false;
            myGunAnim.SetBool("ironSights", false);
            rTimer = 0.0f;
        }
        if (Input.GetKeyDown(KeyCode.Escape) && isChecking == true)
        {
            isChecking = false;
            myGunAnim.SetBool("checkAmmo", false);
            rTimer = 0.0f;
        }

        // For weapon 3, holding both mouse buttons during a reload turns canFireGun off, and it
        // stays off until another writer sets it true.
        if (Input.GetMouseButton(0) && Input.GetMouseButton(1) && gm.currentWeapon == 3 && isReloading == true)
        {
            canFireGun = false;
            myGunAnim.SetBool("ironSights", true);
            if (muzzleFlash.Length > 0)
                muzzleFlash[0].SetActive(false);
        }

        // No shooting, aiming, melee or R-key input is read while the game is paused or the player
        // is underwater.
        if (pg.GameIsPaused == false && uw.isUnderwater == false)
        {
            if (readyToShoot && ammo > 0 && shooting && isChecking == false && isMelee == false && isReloading == false && canFireGun == true)
            {
                Shoot();
            }
            // Releasing the button on an automatic weapon plays tail[0]; no other entry of tail is
            // used.
            if (Input.GetMouseButtonUp(0) && isAutomatic == true && isChecking == false && isReloading == false && canFireGun == true)
            {
                tail[0].Play();
            }
            // The dry-fire click plays only when both the magazine and the reserve are empty,
            // scaled by the stored sfxVol.
            if (Input.GetMouseButtonDown(0) && ammo == 0 && reserveAmmo == 0)
            {
                dryFire.PlayOneShot(dry, 1 * gm.sfxVol);
            }
            if (shooting == false)
            {
                if (muzzleFlash.Length > 0)
                    muzzleFlash[0].SetActive(false);
                myGunAnim.SetBool("shoot", false);
            }

            // Holding the right button shows the aim animation, but a reload, an ammo check or a
            // pickup undoes it in the same frame, and the later checks win.
            if (Input.GetMouseButton(1))
            {
                myGunAnim.SetBool("ironSights", true);
                if (isReloading == false)
                {
                    crosshair.enabled = false;
                    isIronSights = true;
                    fpsCam.fieldOfView = newFOV;
                }
                else
                {
                    myGunAnim.SetBool("ironSights", false);
                    isIronSights = false;
                    crosshair.enabled = true;
                    fpsCam.fieldOfView = originalFOV;                   
                }
                if (isChecking == true)
                {
                    myGunAnim.SetBool("ironSights", false);
                    isIronSights = false;
                    fpsCam.fieldOfView = originalFOV;
                }
                if (isPickingUp == true)
                {
                    myGunAnim.SetBool("ironSights", false);
                    isIronSights = false;
                    fpsCam.fieldOfView = originalFOV;
                }
            }
            if (Input.GetMouseButtonUp(1))
            {
                myGunAnim.SetBool("ironSights", false);
                crosshair.enabled = true;
                isIronSights = false;
                fpsCam.fieldOfView = originalFOV;
            }

            if (Input.GetMouseButtonDown(2) && isMelee == false && isIronSights == false)
            {
                StartCoroutine(Melee());
            }

            // Holding R builds rTimer. Once it reaches 1 second, the ammo check starts and firing
            // is blocked. Releasing R earlier counts as a tap and starts a reload. Example:
            // releasing at rTimer 0.4 reloads, and CheckGunTimer still resets rTimer to 0 after
            // checkTimer.
            if (Input.GetKey(KeyCode.R))
            {
                rTimer += Time.deltaTime;
                if (rTimer >= 1.0f && isIronSights == false)
                {
                    StartCoroutine(OnKeyHeldDown());
                }
                if (rTimer >= 1.0f)
                {
                    canFireGun = false;
                }
                else if (rTimer <= 0f)
                {
                    canFireGun = true;
                }
            }
            if (Input.GetKeyUp(KeyCode.R))
            {
                if (rTimer < 1.0f)
                {
                    StartCoroutine(OnKeyPressedOnly());
                }
                myGunAnim.SetBool("checkAmmo", false);
                crosshair.enabled = true;
                StartCoroutine(CheckGunTimer());
            }
        }
    }

    /// <summary>
    /// The spread offset is added on world X and Y, not on the camera's own axes. Example: with
    /// spread 0.05, each of those axes shifts by a random value within plus or minus 0.05.
    /// </summary>
    private void Shoot()
    {
        readyToShoot = false;
        ammo--;

        float x = Random.Range(-spread, spread);
        float y = Random.Range(-spread, spread);

        Vector3 direction = fpsCam.transform.forward + new Vector3(x, y, 0);

        // Damage lands only if no obstruction or interactable is hit along the ray first. rayHit
        // keeps whatever the last raycast that ran stored, which is where the bullet hole is
        // placed; when that raycast hit nothing, no hole is left.
        if (!Physics.Raycast(fpsCam.transform.position, direction, out rayHit, range, obstructionMask) && !Physics.Raycast(fpsCam.transform.position, direction, out rayHit, range, InteractMask) && Physics.Raycast(fpsCam.transform.position, direction, out rayHit, range, whatIsEnemy) && rayHit.collider.CompareTag("Enemy"))
        {
            rayHit.collider.GetComponent<Enemy>().TakeDamage(damage);
        }

        // The hole always spawns with the same fixed world rotation, whatever the surface normal.
        if (isReloading == false && rayHit.collider != null)
        {
            Instantiate(bulletHoleGraphic, rayHit.point, Quaternion.Euler(0, 180, 0));
        }

        StartCoroutine(ResetShot()); 
        myGunAnim.SetBool("shoot", true);
        if (isReloading == false && canFireGun == true)
        {
            if (muzzleFlash.Length > 0)
                muzzleFlash[0].SetActive(true);
        }
    }

    /// <summary>
    /// Uses real time, so the delay between shots keeps counting while Time.timeScale is 0.
    /// Example: 0.1 allows at most ten shots per second.
    /// </summary>
    private IEnumerator ResetShot()
    {
        yield return new WaitForSecondsRealtime(timeBetweenShooting);
        readyToShoot = true;

    }

    /// <summary>
    /// Tops the magazine up to ammoCap by taking the shortfall from the reserve. Example: with
    /// ammoCap 8, ammo 3 and reserve 20, the result is ammo 8 and reserve 15. A reserve smaller
    /// than the shortfall still fills the magazine and leaves reserve negative until Update clamps
    /// it.
    /// </summary>
    private void AddBullet()
    {
        if (reserveAmmo > 0 && ammo < ammoCap)
        {
            reserveAmmo -= (ammoCap - ammo);
            ammo += (ammoCap - ammo);
        }
    }

    /// <summary>
    /// Plays the reload animation and holds isReloading for animNums[1], after an extra animNums[0]
    /// wait when the magazine is empty. It changes no ammo counts itself; AddBullet does the
    /// transfer. A full magazine or an empty reserve does nothing.
    /// </summary>
    private IEnumerator OnKeyPressedOnly()
    {
        if (ammo < ammoCap)
        {
            if (ammo == 0 && reserveAmmo > 0)
            {
                yield return new WaitForSeconds(animNums[0]);
            }
            if (reserveAmmo != 0)
            {
                myGunAnim.SetBool("reload", true);
                isReloading = true;
                yield return new WaitForSeconds(animNums[1]);
                myGunAnim.SetBool("reload", false);
                isReloading = false;

            }
        }
    }

    /// <summary>
    /// After animNums[2], writes the magazine and reserve counts into the text for gm.langType. The
    /// text stays until rTimer returns to 0.
    /// </summary>
    private IEnumerator OnKeyHeldDown()
    {
        isChecking = true;
        crosshair.enabled = false;
        myGunAnim.SetBool("checkAmmo", true);
        yield return new WaitForSeconds(animNums[2]);

        if (gm.langType == 0)
        {
            ammoText.text = ammo.ToString() + " Bullets +" + reserveAmmo.ToString();
        }

        if (gm.langType == 1)
        {
            ammoTextJP.text = "残り" + ammo.ToString() + "発 +" + reserveAmmo.ToString();
        }

        if (gm.langType == 2)
        {
            ammoTextSC.text = ammo.ToString() + " 颗子弹 +" + reserveAmmo.ToString();
        }

        if (gm.langType == 3)
        {
            ammoTextKR.text = ammo.ToString() + " 발 +" + reserveAmmo.ToString();
        }

        if (gm.langType == 4)
        {
            ammoTextFR.text = ammo.ToString() + " Munitions +" + reserveAmmo.ToString();
        }

        if (gm.langType == 5)
        {
            ammoTextSP.text = ammo.ToString() + " Balas +" + reserveAmmo.ToString();
        }

        if (gm.langType == 6)
        {
            ammoTextBR.text = ammo.ToString() + " Balas +" + reserveAmmo.ToString();
        }

        if (gm.langType == 7)
        {
            ammoTextIN.text = ammo.ToString() + " Peluru +" + reserveAmmo.ToString();
        }
    }

    /// <summary>
    /// isMelee blocks firing and a second melee until animNums[3] has passed.
    /// </summary>
    private IEnumerator Melee()
    {
        myGunAnim.SetBool("melee", true);
        isMelee = true;
        yield return new WaitForSeconds(animNums[3]);
        myGunAnim.SetBool("melee", false);
        isMelee = false;
        yield return new WaitForSeconds(0.45f);
    }

    private IEnumerator CheckGunTimer()
    {
        // Clearing rTimer here makes Update blank the ammo texts on the next frame, ending the
        // check display.
        yield return new WaitForSeconds(checkTimer);
        isChecking = false;
        rTimer = 0.0f;
    }
}
