/*
 * Checks the game manager that outlives scene loads, and the save, load and opening-menu scripts
 * that move settings between it, a save file and the audio mixers. Save and Loader build the saver
 * and loader with plain GameObjects for the messages they switch on, and each test compares
 * manager fields before and after a round trip. Every test runs in its own temporary working
 * folder, so a save written by one test is never seen by another.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The kept game state, saving, loading and the opening choices.</summary>
public class SaveLoadTests : World
{
    [Fact]
    public void GameManagerIsKeptAcrossScenesAndLaterCopiesDestroyThemselves()
    {
        GameManager gm = GameplayScene.MakeGameManager();
        gm.sfxVol = -10;
        gm.currentWeapon = 2;
        // Every scene load builds another GameManager, and the first instance is expected to
        // remain the only one afterwards.
        SceneManager.sceneLoaded += (scene, mode) => GameplayScene.MakeGameManager();
        Frame();
        // After one frame the manager has written sfxVol -10 into the SFX mixer's SFXVol.
        Assert.True(gm.sfxMixer.GetFloat("SFXVol", out float sfx) && sfx == -10);
        SceneManager.LoadScene(3);
        // Two frames let the load of scene 3 finish and the new copy run.
        Frame();
        Frame();
        Assert.Same(gm, GameManager.gameManagerInstance);
        Assert.Single(Object.FindObjectsOfType(typeof(GameManager)));
        // activeScene follows the loaded scene, and lastSavedWeapon takes the currentWeapon of 2.
        Assert.Equal((3, 2), (gm.activeScene, gm.lastSavedWeapon));
    }

    static SavedGame Save(GameManager gm)
    {
        // The saved-message object starts hidden, so the test can see the save turn it on; the
        // frame before SaveToFile lets the saver start first.
        SavedGame saved = Make<SavedGame>();
        saved.gameWasSaved = new[] { new GameObject("Saved") };
        saved.gameWasSaved[0].SetActive(false);
        Frame();
        saved.SaveToFile();
        return saved;
    }

    static GameLoader Loader()
    {
        // Gives the loader plain objects for its loaded message and language buttons, which the
        // tests check for being shown or hidden.
        GameLoader loader = Make<GameLoader>();
        loader.gameWasLoaded = new GameObject("Loaded");
        loader.languageButtons = new GameObject("Languages");
        return loader;
    }

    [Fact]
    public void SavedSettingsLoadBackIntoTheGameManager()
    {
        GameManager gm = GameplayScene.MakeGameManager();
        gm.musicVol = 0.4f;
        gm.quality = 2;
        gm.isVSync = true;
        gm.beatTheGame = true;
        SavedGame saved = Save(gm);
        // The file lands under Saves in the test's temporary folder.
        Assert.True(File.Exists("Saves/saveGame.bin"));
        Assert.True(saved.gameWasSaved[0].activeSelf);
        // The saved message shows until a key is pressed, and W hides it.
        Frame(KeyCode.W);
        Assert.False(saved.gameWasSaved[0].activeSelf);

        gm.musicVol = 1;
        gm.quality = 5;
        gm.isVSync = false;
        gm.beatTheGame = false;
        // The four settings were overwritten first, so LoadFromFile must bring back each saved
        // value.
        GameLoader loader = Loader();
        Frame();
        loader.LoadFromFile();
        Assert.Equal((0.4f, 2, true, true), (gm.musicVol, gm.quality, gm.isVSync, gm.beatTheGame));
        Assert.True(loader.gameWasLoaded.activeSelf);
        Frame(KeyCode.Space);
        Assert.False(loader.gameWasLoaded.activeSelf);
    }

    [Fact]
    public void LoaderRestoresTheLanguageOnlyWithASave()
    {
        GameManager gm = GameplayScene.MakeGameManager();
        gm.sfxVol = gm.musicVol = 0.3f;
        GameLoader loader = Loader();
        Frame();
        // With no save file, the loader resets both volumes to 1 and shows the language buttons.
        Assert.Equal((1f, 1f), (gm.sfxVol, gm.musicVol));
        Assert.True(loader.languageButtons.activeSelf);

        gm.langType = 3;
        // After saving langType 3 and changing it, a new loader hides the buttons and restores 3.
        Save(gm);
        gm.langType = 0;
        loader = Loader();
        Frame();
        Assert.False(loader.languageButtons.activeSelf);
        Assert.Equal(3, gm.langType);
    }

    [Fact]
    public void OpeningChoicesSetLanguageProgressAndMixers()
    {
        GameManager gm = GameplayScene.MakeGameManager();
        OpeningLoad opening = Make<OpeningLoad>();
        opening.bonemeal = new GameObject("Bonemeal");
        opening.bonemeal.SetActive(false);
        opening.canvasLoader = new GameObject("Loader");
        opening.musicMixer = gm.musicMixer;
        opening.sfxMixer = gm.sfxMixer;
        Frame();
        // Each language button sets its own index, KR 3 and IN 7, the same positions those
        // suffixes hold in the quest tests' label order.
        opening.LangKR();
        Assert.Equal(3, gm.langType);
        opening.LangIN();
        Assert.Equal(7, gm.langType);

        gm.lastSavedAddress = 4;
        gm.goodEnding = gm.beatTheGame = true;
        // DoNotLoad clears the saved address and both ending flags, shows bonemeal and hides the
        // loader canvas.
        opening.DoNotLoad();
        Assert.Equal((0, false, false), (gm.lastSavedAddress, gm.goodEnding, gm.beatTheGame));
        Assert.True(opening.bonemeal.activeSelf);
        Assert.False(opening.canvasLoader.activeSelf);

        gm.musicVol = 0.1f;
        gm.sfxVol = 1;
        // LoadGame is expected to write the volumes to the mixers: musicVol 0.1 appears as -20 in
        // MusicVol, and sfxVol 1 as 0 in SFXVol.
        opening.LoadGame();
        Assert.True(gm.musicMixer.GetFloat("MusicVol", out float music) && Mathf.Abs(music + 20) < 1e-3f);
        Assert.True(gm.sfxMixer.GetFloat("SFXVol", out float sfx) && sfx == 0);
    }
}
