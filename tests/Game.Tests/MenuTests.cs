/*
 * Builds the menus by hand from stub widgets and checks the main menu's panels and scene changes,
 * the options menu's defaults, apply, revert and storage, and the pause menu. The main menu's
 * references are filled with Engine.Wire, while Options assigns the options menu's fields
 * directly. Settings are stored in the GameManager, so a second options menu on the same
 * GameManager reads back what the first applied.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu, the options and the pause menu.</summary>
public class MenuTests : World
{
    [Fact]
    public void MainMenuSwitchesPanelsPlaysLoadsAndQuits()
    {
        DemoMenuUI menu = Make<DemoMenuUI>();
        Animator anim = menu.gameObject.AddComponent<Animator>();
        Engine.Wire(menu, "mainMenuAnim", anim);
        // The order of these names is the order of the flags in the asserts below.
        GameObject[] panels = new[] { "logo", "logo2", "mainMenu", "controlsMenu", "optionsMenu", "quitMenu" }
            .Select(n => { var p = new GameObject(n); Engine.Wire(menu, n, p); return p; }).ToArray();
        menu.OpenOptions();
        Assert.Equal(new[] { false, false, false, true, true, true }, panels.Select(p => p.activeSelf));
        menu.OpenMain();
        Assert.Equal(new[] { true, true, true, false, false, false }, panels.Select(p => p.activeSelf));
        menu.OpenQuit();
        Assert.True(menu.quitMenu.activeSelf && !menu.mainMenu.activeSelf);
        menu.PlayTheGame();
        Assert.True(anim.GetBool("toAnim"));
        // Loading scene 1 clears the menu object, so a fresh one is made; from scene 1,
        // ChangeLevel lands on scene 2.
        SceneManager.LoadScene(1);
        menu = Make<DemoMenuUI>();
        menu.ChangeLevel();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        menu.QuitGame();
        Assert.True(Application.quitRequested);
    }

    static TMP_Dropdown Dropdown(params string[] options)
    {
        TMP_Dropdown dropdown = Make<TMP_Dropdown>("Dropdown");
        dropdown.AddOptions(options.ToList());
        return dropdown;
    }

    static OptionsMenu Options(GameManager gm)
    {
        OptionsMenu om = Make<OptionsMenu>("Options");
        om.musicMixer = gm.musicMixer;
        om.sfxMixer = gm.sfxMixer;
        om.musicSlider = Make<Slider>();
        om.sfxSlider = Make<Slider>();
        om.resolutionDropdown = Make<TMP_Dropdown>();
        // Eight language options make index 6 valid; the quality list ends at 5 and the frame
        // list's index 4 is Unlimited.
        om.languageDropdown = Dropdown("EN", "JP", "SC", "KR", "FR", "SP", "BR", "IN");
        om.qualityDropdown = Dropdown("0", "1", "2", "3", "4", "5");
        om.frameDropdown = Dropdown("30", "60", "120", "144", "Unlimited");
        // The frame-rate text is the frame dropdown's own caption.
        om.frameRateText = om.frameDropdown.captionText;
        om.fullscreenToggle = Make<Toggle>();
        om.vSyncToggle = Make<Toggle>();
        om.photoSensToggle = Make<Toggle>();
        return om;
    }

    [Fact]
    public void OptionsShowDefaultsApplyAndStoreSettings()
    {
        // With the current screen at index 1 the menu picks resolution 1; refreshRateRatio is left
        // at 0, hence 0.0Hz in the caption.
        Screen.resolutions = new[] { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } };
        Screen.currentResolution = Screen.resolutions[1];
        GameManager gm = GameplayScene.MakeGameManager();
        OptionsMenu om = Options(gm);
        Frame();
        Assert.Equal("1920 x 1080 @ 0.0Hz", om.resolutionDropdown.captionText.text);
        // Defaults after the first frame: resolution 1, quality 5, frame index 3, music at 1, and
        // the first-time flag cleared.
        Assert.Equal((1, 5, 3, 1f, false), (gm.resValue, gm.quality, gm.frameValue, om.musicSlider.value, gm.optionsFirstTime));

        om.SetVolume(0.1f);
        // Both volumes fit 20·log10 of the slider: 0.1 gives -20 and 1 gives 0.
        Assert.True(gm.musicMixer.GetFloat("MusicVol", out float music) && Mathf.Abs(music + 20) < 1e-3f);
        om.SetVolumeFX(1f);
        Assert.True(gm.sfxMixer.GetFloat("SFXVol", out float sfx) && sfx == 0);

        // Applying maps resolution 0 to 1280 wide, frame index 1 to 60 frames per second, quality
        // index 2 to level 2 and vSync on to a count of 1, and stores each in the GameManager
        // along with the music volume.
        om.SetResolution(0);
        om.resolutionDropdown.value = 0;
        om.fullscreenToggle.isOn = om.vSyncToggle.isOn = true;
        om.frameDropdown.value = 1;
        om.qualityDropdown.value = 2;
        om.ApplySettings();
        Assert.Equal((1280, true, 1, 60, 2), (Screen.currentResolution.width, Screen.fullScreen, QualitySettings.vSyncCount, Application.targetFrameRate, QualitySettings.GetQualityLevel()));
        Assert.Equal((0, true, true, 1, 2, 0.1f), (gm.resValue, gm.isFullscreen, gm.isVSync, gm.frameValue, gm.quality, gm.musicVol));
        // Index 4, Unlimited, sets the target frame rate to -1.
        om.frameDropdown.value = 4;
        om.ApplySettings();
        Assert.Equal(-1, Application.targetFrameRate);

        // Closing without applying puts back the applied quality 2 and vSync on.
        om.qualityDropdown.value = 0;
        om.vSyncToggle.isOn = false;
        om.CloseOptions();
        Assert.Equal((2, true), (om.qualityDropdown.value, om.vSyncToggle.isOn));
        // Language needs no apply: the next frame copies index 6 into langType.
        om.languageDropdown.value = 6;
        Frame();
        Assert.Equal(6, gm.langType);

        // A new menu on the same GameManager starts from the stored values, not the defaults.
        OptionsMenu later = Options(gm);
        Frame();
        Assert.Equal((4, 0, 6, 2, 0.1f, true), (later.frameDropdown.value, later.resolutionDropdown.value, later.languageDropdown.value, later.qualityDropdown.value, later.musicSlider.value, later.vSyncToggle.isOn));
    }

    [Fact]
    public void EscapeWhilePausedPutsBackTheAppliedOptions()
    {
        GameplayScene scene = GameplayScene.Build();
        RevertOp revert = Make<RevertOp>();
        revert.om = Options(scene.gm);
        revert.pg = scene.pause;
        Frame();
        // Changed but not applied; Escape pauses and RevertOp restores the loaded quality 5.
        revert.om.qualityDropdown.value = 1;
        Frame(KeyCode.Escape);
        Assert.True(scene.pause.GameIsPaused);
        Assert.Equal(5, revert.om.qualityDropdown.value);
    }

    [Fact]
    public void EscapePausesAndResumesInTheActiveLanguage()
    {
        GameplayScene scene = GameplayScene.Build();
        PauseGame pause = scene.pause;
        Frame();
        Frame(KeyCode.Escape);
        Assert.True(pause.GameIsPaused);
        // Pausing stops time and audio and shows the cursor; the pause sound ignores the listener
        // pause, so it still plays.
        Assert.Equal((0f, true, true), (Time.timeScale, AudioListener.pause, Cursor.visible));
        Assert.True(pause.pauseMenuUI.activeSelf && pause.pauseSound.isPlaying && pause.pauseSound.ignoreListenerPause);
        Assert.All(scene.playerTexts.Concat(scene.ammoTexts), t => Assert.False(t.enabled));

        pause.OptionsMenu();
        Assert.True(pause.optionsMenuUI.activeSelf && !pause.pauseMenuUI.activeSelf);
        pause.CloseOptionsMenu();
        Assert.True(!pause.optionsMenuUI.activeSelf && pause.pauseMenuUI.activeSelf);
        pause.QuitMenu();
        pause.CloseQuitMenu();
        Assert.True(!pause.quitMenuUI.activeSelf && pause.pauseMenuUI.activeSelf);

        // Stale interact text checks that resuming clears it.
        scene.interactTexts[0].text = "old";
        scene.gm.langType = 4;
        Frame();
        Frame(KeyCode.Escape);
        Assert.False(pause.GameIsPaused);
        Assert.Equal((1f, false, false), (Time.timeScale, AudioListener.pause, Cursor.visible));
        // With langType 4, only playerTexts[4] comes back on.
        Assert.Equal(new[] { false, false, false, false, true, false, false, false }, scene.playerTexts.Select(t => t.enabled));
        Assert.Equal("", scene.interactTexts[0].text);
        Assert.True(scene.ammoTexts[0].enabled && !pause.pauseMenuUI.activeSelf && pause.crosshair.activeSelf);
    }

    [Fact]
    public void LoadMenuUnpausesIntoTheMenuScene()
    {
        GameplayScene scene = GameplayScene.Build();
        // LoadMenu loads scene 1 and unpauses time and audio; the pause component goes with the
        // old scene while the GameManager stays.
        scene.pause.sceneId = 1;
        Frame();
        Frame(KeyCode.Escape);
        scene.pause.LoadMenu();
        Assert.Equal((1f, false, 1), (Time.timeScale, AudioListener.pause, SceneManager.GetActiveScene().buildIndex));
        Assert.True(scene.pause == null);
        Assert.False(scene.gm == null);
        scene.pause.QuitGame();
    }
}
