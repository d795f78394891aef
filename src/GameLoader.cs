/*
 * Reads the save file at saveDirectory/saveName.bin into the shared GameManager. At start, when
 * that file exists, it only restores langType and hides the language buttons. LoadFromFile copies
 * the remaining settings and progress and shows a notice, which any key press hides again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using System.IO;

public class GameLoader : MonoBehaviour
{
    public GameManager gm;

    public string saveDirectory = "Saves";
    public string saveName = "saveGame";

    public GameObject gameWasLoaded;
    public GameObject languageButtons;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.gameManagerInstance;

        // With the defaults this is Saves/saveGame.bin, relative to the working directory, which
        // is the same path SavedGame writes.
        if(File.Exists(saveDirectory + "/" + saveName + ".bin"))
        {
            languageButtons.SetActive(false);
            LoadLanguage();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // This is checked every frame, so while no save exists both volumes are held at 1.
        if(!File.Exists(saveDirectory + "/" + saveName + ".bin"))
        {
            gm.sfxVol = 1;
            gm.musicVol = 1;
        }

        if(Input.anyKey)
        {
            gameWasLoaded.SetActive(false);
        }
    }

    public void LoadFromFile()
    {
        using FileStream loadFile = File.Open(saveDirectory + "/" + saveName + ".bin", FileMode.Open);

        SaveGameData saveGameData = SaveGameData.Read(loadFile);

        gm.lastSavedAddress = saveGameData.lastSavedAddress;
        gm.quality = saveGameData.quality;
        gm.frameValue = saveGameData.frameValue;
        gm.resValue = saveGameData.resValue;
        gm.musicVol = saveGameData.musicVol;
        gm.sfxVol = saveGameData.sfxVol;
        gm.isFullscreen = saveGameData.isFullscreen;
        gm.isVSync = saveGameData.isVSync;

        gm.beatTheGame = saveGameData.beatTheGame;
        gm.optionsFirstTime = saveGameData.optionsFirstTime;

        loadFile.Close();

        gameWasLoaded.SetActive(true);
    }

    public void LoadLanguage()
    {
        using FileStream loadFile = File.Open(saveDirectory + "/" + saveName + ".bin", FileMode.Open);

        SaveGameData saveGameData = SaveGameData.Read(loadFile);

        gm.langType = saveGameData.langType;

        loadFile.Close();
    }
}
