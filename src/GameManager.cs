/*
 * Keeps one GameManager alive across scene loads as shared storage for settings and progress that
 * other scripts read and write: language index, weapon and ammo counts, volumes and display
 * options. Awake keeps the first instance and destroys later ones. Start pushes the stored volumes
 * to the mixers, and Update records the active scene's build index.
 */
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager gameManagerInstance;
    public int activeScene;
    public int lastSavedAddress;
    public int currentWeapon;
    public int lastSavedWeapon;
    public int currentAmmo;
    public int currentReserve;
    public int langType;
    public int resValue;
    public int quality;
    public int frameValue;
    public float musicVol;
    public float sfxVol;
    public bool isFullscreen;
    public bool isVSync;

    public AudioMixer musicMixer;
    public AudioMixer sfxMixer;

    public bool optionsFirstTime = true;

    public bool goodEnding;
    public bool beatTheGame;
    public bool overrideThis;

    private void Awake()
    {
        if (gameManagerInstance == null)
        {
            gameManagerInstance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (gameManagerInstance != this)
        {
            Destroy(this.gameObject);
        }
    }

    private void Start()
    {
        sfxMixer.SetFloat("SFXVol", sfxVol);
        musicMixer.SetFloat("MusicVol", musicVol);
    }

    private void Update()
    {
        activeScene = SceneManager.GetActiveScene().buildIndex;
        // Copies currentWeapon every frame, so a value written to lastSavedWeapon elsewhere lasts
        // only until the next Update.
        lastSavedWeapon = currentWeapon;
    }
}
