/*
 * Checks the gun and the parts around it inside the gameplay scene from GameplayScene.Build, which
 * the constructor rebuilds for each test because xUnit makes a new instance per test. Tests steer
 * with Input.SetAxis and World's Frame and Wait, given the keys for that step, then read the gun,
 * its animator parameters, the enemy and the GameManager. The Animator stub plays no clips, so
 * where a step needs an animation event the test calls the GunAnimPlaySound method itself.
 */
using UnityEngine;
using Xunit;

/// <summary>Firing, aiming, reloading, the gun's animation events, fire zones, sway and enemies.</summary>
public class GunTests : World
{
    readonly GameplayScene scene;
    GunSystem Gun => scene.gun;

    public GunTests() => scene = GameplayScene.Build();

    /// <summary>
    /// One frame of Mouse X 45 aims at the enemy; the wall test reaches the same heading with -45
    /// and then +90.
    /// </summary>
    void TurnToEnemy()
    {
        Input.SetAxis("Mouse X", 45);
        Frame();
    }

    [Fact]
    public void ShotAtTheEnemyUsesAmmoDamagesAndLeavesAHole()
    {
        TurnToEnemy();
        Frame(KeyCode.Mouse0);
        // A hit takes the magazine from 8 to 7 and the enemy from 100 to 75.
        Assert.Equal((7, 75f), (Gun.ammo, scene.enemy.health));
        Assert.NotNull(GameObject.Find("Bullet Hole(Clone)"));
        Assert.True(Gun.muzzleFlash[0].activeSelf && scene.gunAnim.GetBool("shoot"));
        Assert.Equal(7, scene.gm.currentAmmo);
        // A press on the very next frame fires nothing; the wall test waits 0.2 seconds before its
        // second shot.
        Frame(KeyCode.Mouse0);
        Assert.Equal(7, Gun.ammo);
    }

    [Fact]
    public void WallBetweenBlocksTheDamageAndAMissLeavesNoHole()
    {
        Input.SetAxis("Mouse X", -45);
        Frame();
        Frame(KeyCode.Mouse0);
        Assert.Equal(7, Gun.ammo);
        Assert.Null(GameObject.Find("Bullet Hole(Clone)"));
        Wait(0.2f);
        // The wall, a unit box at (5, 1.6, 0), takes the second shot, so health stays 100 while
        // ammo reaches 6.
        new GameObject("Wall").AddComponent<BoxCollider>().transform.position = new Vector3(5, 1.6f, 0);
        Input.SetAxis("Mouse X", 90);
        Frame();
        Frame(KeyCode.Mouse0);
        Assert.Equal((6, 100f), (Gun.ammo, scene.enemy.health));
    }

    [Fact]
    public void AutomaticFiresWhileHeldAndPlaysTheTailOnRelease()
    {
        Gun.isAutomatic = true;
        TurnToEnemy();
        // Half a second of held fire spends two to four rounds; the range allows for frame timing.
        Wait(0.5f, KeyCode.Mouse0);
        Assert.InRange(Gun.ammo, 4, 6);
        Frame();
        Assert.True(Gun.tail[0].isPlaying);
    }

    [Fact]
    public void RightMouseAimsAndReleaseRestores()
    {
        Frame(KeyCode.Mouse1);
        Assert.Equal((40f, false, true), (scene.cam.fieldOfView, Gun.crosshair.enabled, Gun.isIronSights));
        Frame();
        Assert.Equal((60f, true, false), (scene.cam.fieldOfView, Gun.crosshair.enabled, Gun.isIronSights));
        Frame(KeyCode.Mouse1);
        Frame(KeyCode.Mouse1, KeyCode.Escape);
        Assert.Equal((60f, false), (scene.cam.fieldOfView, Gun.isIronSights));
    }

    [Fact]
    public void NoShotWhenEmptyPausedOrUnderwater()
    {
        Gun.ammo = Gun.reserveAmmo = 0;
        Frame(KeyCode.Mouse0);
        Assert.Same(Gun.dry, Gun.dryFire.lastOneShot);
        Gun.ammo = 8;
        // The first Escape pauses, so the press after it keeps all 8 rounds; the second Escape
        // resumes.
        Frame(KeyCode.Escape);
        Frame(KeyCode.Mouse0);
        Assert.Equal(8, Gun.ammo);
        Frame(KeyCode.Escape);
        scene.underwater.waterHeight = 5;
        Frame(KeyCode.LeftControl);
        Frame(KeyCode.LeftControl, KeyCode.Mouse0);
        Assert.True(scene.underwater.isUnderwater);
        Assert.Equal(8, Gun.ammo);
    }

    [Fact]
    public void MiddleMouseMeleesForItsAnimationLength()
    {
        Frame(KeyCode.Mouse2);
        Assert.True(Gun.isMelee && scene.gunAnim.GetBool("melee"));
        Assert.False(scene.interact.enabled);
        Wait(0.7f);
        Assert.False(Gun.isMelee || scene.gunAnim.GetBool("melee"));
        Assert.True(scene.interact.enabled);
    }

    [Fact]
    public void ShortRReloadsThroughTheAnimationEvent()
    {
        Gun.ammo = 3;
        Frame(KeyCode.R);
        Frame();
        Assert.True(Gun.isReloading && scene.gunAnim.GetBool("reload"));
        // The refill is an event: 3 in the magazine plus 5 of the 24 in reserve gives 8 and 19.
        scene.gunEvents.SubtractReserveAmmo();
        Assert.Equal((8, 19), (Gun.ammo, Gun.reserveAmmo));
        Wait(1.6f);
        Assert.False(Gun.isReloading);
    }

    [Fact]
    public void HoldingRShowsTheAmmoInTheActiveLanguageAndEscapeCancels()
    {
        scene.gm.langType = 4;
        // Holding R for 1.9 seconds checks the ammo instead; with langType 4 only ammoTexts[4]
        // shows it, as 8 loaded and 24 in reserve.
        Wait(1.9f, KeyCode.R);
        Assert.True(Gun.isChecking);
        Assert.Equal("8 Munitions +24", scene.ammoTexts[4].text);
        Assert.Equal("", scene.ammoTexts[0].text);
        Frame(KeyCode.R, KeyCode.Escape);
        Assert.False(Gun.isChecking || scene.gunAnim.GetBool("checkAmmo"));
    }

    [Fact]
    public void EmptyMagazineReloadsByItself()
    {
        // An empty magazine blocks firing on the next frame, the reload starts within 0.6 seconds
        // and ends 0.5 seconds after the refill.
        Gun.ammo = 0;
        Frame();
        Assert.False(Gun.canFireGun || Gun.bullets[0].activeSelf);
        Wait(0.6f);
        Assert.True(Gun.isReloading);
        Wait(1.3f);
        scene.gunEvents.SubtractReserveAmmo();
        Wait(0.5f);
        Assert.False(Gun.isReloading);
    }

    [Fact]
    public void AnimationEventsPlaySoundsSetWeaponsAndFlags()
    {
        Frame();
        GunAnimPlaySound events = scene.gunEvents;
        events.ShootGun();
        events.ReloadWeapon();
        events.GunCheckAmmoOpen();
        Assert.True(events.shoot.isPlaying && events.reload.isPlaying && events.gunOpen.isPlaying);
        events.SetType100();
        Assert.Equal(3, scene.gm.currentWeapon);
        events.NoFire();
        events.PickUp();
        Assert.False(Gun.canFireGun);
        Assert.True(Gun.isPickingUp);
        events.PlayMuzzle();
        Assert.True(events.flash[0].enabled);
        Assert.Equal(1, events.nonAutoMuzzle[0].particleCount);
        Wait(0.1f);
        Assert.False(events.flash[0].enabled);

        // Only what the reserve holds moves: 2 loaded wants 6 more, 3 are left, so it ends at 5
        // and 0.
        Gun.ammo = 2;
        Gun.reserveAmmo = 3;
        events.SubtractReserveAmmo();
        Assert.Equal((5, 0), (Gun.ammo, Gun.reserveAmmo));
        events.PlayTail();
        Assert.False(Gun.tail[0].isPlaying);
    }

    /// <summary>
    /// A unit trigger box; the stub physics sends its component trigger messages when another box
    /// overlaps it.
    /// </summary>
    static T Zone<T>(Vector3 at) where T : Component
    {
        var zone = new GameObject(typeof(T).Name);
        zone.transform.position = at;
        zone.AddComponent<BoxCollider>().isTrigger = true;
        return zone.AddComponent<T>();
    }

    [Fact]
    public void FireZonesTurnFiringOnAndOff()
    {
        Zone<CantFireTrigger>(new Vector3(0, 1.6f, 0)).gs = Gun;
        Frame();
        Assert.False(Gun.canFireGun);
        Zone<CanFireStay>(new Vector3(0, 1.6f, 5)).gs = Gun;
        // Walking with W carries the player toward the zones, which lie along z at 5, 9 and 14
        // ahead of the start.
        Wait(1.1f, KeyCode.W);
        Assert.True(Gun.canFireGun);
        Zone<CantFireStay>(new Vector3(0, 1.6f, 9)).gs = Gun;
        Wait(0.8f, KeyCode.W);
        Assert.False(Gun.canFireGun);
        Wait(0.6f, KeyCode.W);
        Assert.True(Gun.canFireGun);
        scene.gunEvents.NoFire();
        Zone<CanFireTrigger>(new Vector3(0, 1.6f, 14)).gs = Gun;
        Wait(0.3f, KeyCode.W);
        Assert.True(Gun.canFireGun);
    }

    [Fact]
    public void SwayFollowsTheMouseUnlessPaused()
    {
        Sway sway = Make<Sway>("Weapon Holder");
        sway.pg = scene.pause;
        sway.intensity = 2;
        sway.smooth = 10;
        Frame();
        Input.SetAxis("Mouse X", 5);
        Frame();
        Quaternion swayed = sway.transform.localRotation;
        Assert.True(Quaternion.Angle(swayed, Quaternion.identity) > 0.1f);
        Frame(KeyCode.Escape);
        Input.SetAxis("Mouse X", -5);
        Frame();
        // While paused, a reverse mouse move leaves the rotation within 0.001 degrees of the
        // swayed one.
        Assert.True(Quaternion.Angle(swayed, sway.transform.localRotation) < 1e-3f);
    }

    [Fact]
    public void EnemyStopsAtZeroAndIsDestroyedWhenSet()
    {
        Enemy kept = Make<Enemy>();
        kept.enemy = kept.gameObject;
        kept.TakeDamage(150);
        scene.enemy.TakeDamage(150);
        // Health stops at 0 after 150 damage; by the second frame the scene's enemy is destroyed
        // while the one whose enemy is itself remains.
        Frame();
        Assert.Equal(0f, kept.health);
        Frame();
        Assert.True(scene.enemy == null);
        Assert.False(kept == null);
    }
}
