using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The first gameplay scene built in code, wired as the scene file would wire it: the GameManager,
/// the player with camera, movement, interaction and gun, a door ahead, an enemy to the right and
/// the save object.
/// </summary>
public class GameplayScene
{
    public const int InteractableLayer = 6, EnemyLayer = 7;

    public GameManager gm;
    public GameObject player;
    public Camera cam;
    public FirstPersonController fpc;
    public Crouch crouch;
    public PlayerInteract interact;
    public TextMeshProUGUI[] prompts, ammoTexts, playerTexts, interactTexts;
    public Underwater underwater;
    public PauseGame pause;
    public GunSystem gun;
    public GunAnimPlaySound gunEvents;
    public Animator gunAnim;
    public Doors door;
    public Animator doorAnim;
    public Enemy enemy;
    public SavedGame saved;

    public static T Make<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static TextMeshProUGUI[] Texts(string name) =>
        Enumerable.Range(0, 8).Select(i => Make<TextMeshProUGUI>(name + i)).ToArray();

    public static GameManager MakeGameManager()
    {
        GameManager gm = Make<GameManager>("GameManager");
        gm.musicMixer = new AudioMixer();
        gm.sfxMixer = new AudioMixer();
        return gm;
    }

    public static GameplayScene Build()
    {
        var s = new GameplayScene { gm = MakeGameManager() };

        s.player = new GameObject("Player") { tag = "Player" };
        s.player.transform.position = new Vector3(0, 1.6f, 0);
        s.player.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1.8f, 0.5f);
        s.cam = s.player.AddComponent<Camera>();
        s.fpc = s.player.AddComponent<FirstPersonController>();
        s.crouch = s.player.AddComponent<Crouch>();
        PlayerUI ui = s.player.AddComponent<PlayerUI>();
        s.prompts = Texts("Prompt");
        string[] languages = { "", "JP", "SC", "KR", "FR", "SP", "BR", "IN" };
        for (int i = 0; i < 8; i++)
        {
            Engine.Wire(ui, "promptText" + languages[i], s.prompts[i]);
        }
        s.interact = s.player.AddComponent<PlayerInteract>();
        s.interact.cam = s.cam;
        Engine.Wire(s.interact, "distance", 3f);
        Engine.Wire(s.interact, "mask", (LayerMask)(1 << InteractableLayer));
        Engine.Wire(s.interact, "obstructionMask", (LayerMask)1);

        s.underwater = s.player.AddComponent<Underwater>();
        s.underwater.cr = s.crouch;
        s.underwater.waterHeight = -10f;
        s.underwater.blur = new GameObject("Blur");
        s.underwater.blur.SetActive(false);
        s.underwater.underwaterSFX = new[] { Make<AudioSource>("Underwater Sound") };
        s.underwater.m_Filter = Make<AudioLowPassFilter>("Low Pass");

        s.pause = Make<PauseGame>("Pause Menu");
        s.pause.pi = s.interact;
        s.playerTexts = Texts("Player Text");
        s.interactTexts = Texts("Interact Text");
        s.ammoTexts = Texts("Ammo Text");
        s.pause.playerText = s.playerTexts;
        s.pause.objectiveText = Texts("Objective Text");
        s.pause.interactText = s.interactTexts;
        s.pause.ammoText = s.ammoTexts;
        foreach (string canvas in new[] { "pauseMenuUI", "controlsUI", "optionsMenuUI", "mainMenuUI", "quitMenuUI", "bgSquare", "myGlobalVolume" })
        {
            var panel = new GameObject(canvas);
            panel.SetActive(false);
            Engine.Wire(s.pause, canvas, panel);
        }
        s.pause.crosshair = new GameObject("Crosshair");
        s.pause.pauseSound = Make<AudioSource>("Pause Sound");

        s.gun = Make<GunSystem>("Gun");
        s.gun.pg = s.pause;
        s.gun.uw = s.underwater;
        s.gun.firstPersonCharacter = s.player;
        s.gun.playerText = new GameObject("Player Text");
        s.gun.damage = 25;
        s.gun.timeBetweenShooting = 0.1f;
        s.gun.range = 100;
        s.gun.originalFOV = 60;
        s.gun.newFOV = 40;
        s.gun.fpsCam = s.cam;
        s.gun.whatIsEnemy = 1 << EnemyLayer;
        s.gun.obstructionMask = 1;
        s.gun.InteractMask = 1 << InteractableLayer;
        s.gun.dry = new AudioClip();
        s.gun.dryFire = Make<AudioSource>("Dry Fire");
        s.gun.reload = Make<AudioSource>("Reload");
        s.gun.tail = new[] { Make<AudioSource>("Tail") };
        s.gun.crosshair = Make<Image>("Crosshair Image");
        s.gun.canFireGun = true;
        s.gun.ammo = 8;
        s.gun.ammoCap = 8;
        s.gun.reserveAmmo = 24;
        s.gun.ammoText = s.ammoTexts[0];
        s.gun.ammoTextJP = s.ammoTexts[1];
        s.gun.ammoTextSC = s.ammoTexts[2];
        s.gun.ammoTextKR = s.ammoTexts[3];
        s.gun.ammoTextFR = s.ammoTexts[4];
        s.gun.ammoTextSP = s.ammoTexts[5];
        s.gun.ammoTextBR = s.ammoTexts[6];
        s.gun.ammoTextIN = s.ammoTexts[7];
        s.gun.checkTimer = 0.5f;
        s.gun.animNums = new[] { 0.5f, 1.5f, 0.8f, 0.6f };
        s.gun.muzzleFlash = new[] { new GameObject("Muzzle Flash") };
        s.gun.bullets = new[] { new GameObject("Bullet") };
        s.gun.bulletHoleGraphic = new GameObject("Bullet Hole");
        s.gunAnim = s.gun.myGunAnim = s.gun.gameObject.AddComponent<Animator>();

        s.gunEvents = s.gun.gameObject.AddComponent<GunAnimPlaySound>();
        s.gunEvents.gs = s.gun;
        s.gunEvents.shoot = Make<AudioSource>("Shoot");
        s.gunEvents.gunOpen = Make<AudioSource>("Gun Open");
        s.gunEvents.gunClose = Make<AudioSource>("Gun Close");
        s.gunEvents.reload = Make<AudioSource>("Reload Sound");
        s.gunEvents.melee = Make<AudioSource>("Melee");
        s.gunEvents.pickup = new[] { Make<AudioSource>("Pickup") };
        s.gunEvents.nonAutoMuzzle = new[] { Make<ParticleSystem>("Muzzle Particles") };
        s.gunEvents.flash = new[] { Make<Light>("Flash") };
        s.gunEvents.flash[0].enabled = false;

        var doorObject = new GameObject("Door") { layer = InteractableLayer };
        doorObject.transform.position = new Vector3(0, 1.5f, 2f);
        doorObject.AddComponent<BoxCollider>().size = new Vector3(1, 3, 0.2f);
        s.door = doorObject.AddComponent<Doors>();
        s.doorAnim = doorObject.AddComponent<Animator>();
        Engine.Wire(s.door, "doorAnim", s.doorAnim);
        s.door.animBoolName = "isOpen";
        s.door.doorOpen = Make<AudioSource>("Door Open");
        s.door.doorClose = Make<AudioSource>("Door Close");
        s.door.promptMessage = "Open the door [E]";
        s.door.promptMessageJP = "ドアを開ける [E]";

        var enemyObject = new GameObject("Enemy") { tag = "Enemy", layer = EnemyLayer };
        enemyObject.transform.position = new Vector3(10, 1.6f, 0);
        enemyObject.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        s.enemy = enemyObject.AddComponent<Enemy>();
        s.enemy.health = 100;
        s.enemy.enemy = enemyObject;
        s.enemy.destroy = true;

        s.saved = Make<SavedGame>("Saved Game");
        s.saved.gameWasSaved = new[] { new GameObject("Game Saved") };
        s.saved.gameWasSaved[0].SetActive(false);
        return s;
    }
}
