using System.IO;
using UnityEngine;
using Xunit;

public class SaveLoadTests : World
{
    [Fact]
    public void StartRunsBeforeUpdateWithSerializerDefaults()
    {
        GameplayScene.MakeGameManager();
        SavedGame saved = Make<SavedGame>();
        Frame();
        Assert.NotNull(saved.gm);
        Assert.NotNull(saved.saveGameData);
    }

    [Fact]
    public void SavedSettingsLoadBackIntoTheGameManager()
    {
        GameManager gm = GameplayScene.MakeGameManager();
        SavedGame saved = Make<SavedGame>();
        saved.gameWasSaved = new[] { new GameObject("Saved") };
        gm.musicVol = 0.4f;
        gm.quality = 2;
        gm.isVSync = true;
        gm.beatTheGame = true;
        Frame();
        saved.SaveToFile();
        Assert.True(File.Exists("Saves/saveGame.bin"));

        gm.musicVol = 1;
        gm.quality = 5;
        gm.isVSync = false;
        gm.beatTheGame = false;
        GameLoader loader = Make<GameLoader>();
        loader.gameWasLoaded = new GameObject("Loaded");
        loader.languageButtons = new GameObject("Languages");
        Frame();
        loader.LoadFromFile();
        Assert.Equal((0.4f, 2, true, true), (gm.musicVol, gm.quality, gm.isVSync, gm.beatTheGame));
    }
}
