/*
 * Handles the opening screen's choices. Each exit path activates bonemeal and hides canvasLoader.
 * DoNotLoad also resets progress fields on the GameManager, LoadGame pushes the stored volumes
 * into two AudioMixers, and the Lang methods set langType from 0 to 7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using System.Runtime.Serialization.Formatters.Binary;

public class OpeningLoad : MonoBehaviour
{
    public GameManager gm;

    public GameObject bonemeal;
    public GameObject canvasLoader;

    public AudioMixer musicMixer;
    public AudioMixer sfxMixer;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.gameManagerInstance;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DoNotLoad()
    {
        bonemeal.SetActive(true);
        canvasLoader.SetActive(false);

        Screen.fullScreen = Screen.fullScreen;

        // Starts a fresh run: the save address becomes 0 and both ending flags are cleared.
        // DoNotLoadBeatGame leaves these values as they are.
        gm.lastSavedAddress = 0;
        gm.goodEnding = false;

        gm.beatTheGame = false;
    }

    public void DoNotLoadBeatGame()
    {
        bonemeal.SetActive(true);
        canvasLoader.SetActive(false);
    }

    public void LoadGame()
    {
        // The stored volumes are the options sliders' 0..1 values; the mixers take decibels.
        sfxMixer.SetFloat("SFXVol", Mathf.Log10(gm.sfxVol) * 20);
        // Example: 1 gives 0 dB, 0.5 about -6 dB, and 0.1 gives -20 dB. A volume of 0 gives
        // Log10(0), which is negative infinity.
        musicMixer.SetFloat("MusicVol", Mathf.Log10(gm.musicVol) * 20);

        bonemeal.SetActive(true);
        canvasLoader.SetActive(false);
    }

    public void LangEN()
    {
        gm.langType = 0;
    }

    public void LangJP()
    {
        gm.langType = 1;
    }

    public void LangSC()
    {
        gm.langType = 2;
    }

    public void LangKR()
    {
        gm.langType = 3;
    }

    public void LangFR()
    {
        gm.langType = 4;
    }

    public void LangSP()
    {
        gm.langType = 5;
    }

    public void LangBR()
    {
        gm.langType = 6;
    }

    public void LangIN()
    {
        gm.langType = 7;
    }
}
