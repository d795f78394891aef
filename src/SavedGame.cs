/*
 * Keeps a SaveGameData copy of the GameManager's settings and progress, refreshed every frame in
 * Update, and writes it with BinaryFormatter when SaveToFile runs. After saving, it shows the
 * confirmation object for the current langType; any key press hides all of them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class SavedGame : MonoBehaviour
{
    public GameManager gm;

    public string saveName = "saveGame";
    public string directoryName = "Saves";

    public SaveGameData saveGameData;

    public GameObject[] gameWasSaved;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.gameManagerInstance;
    }

    // Update is called once per frame
    void Update()
    {
        // Because this copy is made each frame, SaveToFile writes the values from the most recent
        // frame without reading the GameManager itself.
        saveGameData.lastSavedAddress = gm.lastSavedAddress;
        saveGameData.langType = gm.langType;
        saveGameData.quality = gm.quality;
        saveGameData.frameValue = gm.frameValue;
        saveGameData.resValue = gm.resValue;
        saveGameData.musicVol = gm.musicVol;
        saveGameData.sfxVol = gm.sfxVol;
        saveGameData.isFullscreen = gm.isFullscreen;
        saveGameData.isVSync = gm.isVSync;

        saveGameData.beatTheGame = gm.beatTheGame;
        saveGameData.optionsFirstTime = gm.optionsFirstTime;

        if(Input.anyKey)
        {
            for(int i = 0; i < gameWasSaved.Length; i++)
            {
                gameWasSaved[i].SetActive(false);
            }
        }
    }

    public void SaveToFile()
    {
        if(!Directory.Exists(directoryName))
        {
            Directory.CreateDirectory(directoryName);
        }

        BinaryFormatter formatter = new BinaryFormatter();
        // File.Create replaces any earlier save. With the defaults the path is Saves/saveGame.bin,
        // the one GameLoader reads.
        FileStream saveFile = File.Create(directoryName + "/" + saveName + ".bin");

        formatter.Serialize(saveFile, saveGameData);
        saveFile.Close();

        // langType indexes gameWasSaved, so 3 shows element 3. A value at or past the array length
        // shows nothing.
        if(gm.langType < gameWasSaved.Length)
        {
            gameWasSaved[gm.langType].SetActive(true);
        }
    }
}
