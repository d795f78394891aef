/*
 * Runs the pause menu. Escape toggles between Pause and Resume, which freeze or restore time and
 * audio, swap the HUD text for the pause canvas, and disable or re-enable PlayerInteract so
 * nothing can be used while paused. Pause records the language in lastSavedLang. Resume uses it to
 * tell whether the player changed the language while paused; if so, it clears the stale interact
 * messages before showing only the player-text label for the current language. The other public
 * methods swap the pause canvas for a submenu and back. LoadMenu undoes the global pause settings
 * before loading another scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseGame : MonoBehaviour
{
    public GameManager gm;
    public PlayerInteract pi;
    public bool GameIsPaused;
    /// <summary>
    /// When set, Escape is ignored even while the game is paused.
    /// </summary>
    public bool PauseOverride;
    /// <summary>
    /// When set, Resume leaves PlayerInteract disabled, so interaction stays off after unpausing.
    /// </summary>
    public bool InteractOverride;
    [Space]
    [Header("Texts")]
    public TextMeshProUGUI[] playerText;
    public TextMeshProUGUI[] objectiveText;
    public TextMeshProUGUI[] interactText;
    public TextMeshProUGUI[] ammoText;
    [Space]
    [Header("Canvases")]
    public GameObject pauseMenuUI;
    public GameObject controlsUI;
    public GameObject optionsMenuUI;
    public GameObject mainMenuUI;
    public GameObject quitMenuUI;
    public GameObject crosshair;
    public GameObject bgSquare;
    public GameObject myGlobalVolume;
    public AudioSource pauseSound;
    [Space]

    [Tooltip ("ID for loading the main menu")]
    public int sceneId;
    /// <summary>
    /// Language index seen at the last Pause or Resume; if gm.langType differs at Resume, the
    /// language was changed while paused.
    /// </summary>
    public int lastSavedLang;

    void Start()
    {
        gm = GameManager.gameManagerInstance;
        lastSavedLang = gm.langType;
        // Clears the shared message lock at scene start so interactables can start their timers.
        gm.overrideThis = false;
        Cursor.lockState = CursorLockMode.Confined;
        Cursor.visible = false;
        // The pause sound must ignore AudioListener.pause, which Pause sets right after playing
        // it, or it would be silenced; it also ignores the listener volume.
        pauseSound.ignoreListenerPause = true;
        pauseSound.ignoreListenerVolume = true;
    }

    void Update()
    {
        // Toggling needs both CanPause and a clear PauseOverride.
        if (Input.GetKeyDown(KeyCode.Escape) && CanPause && !PauseOverride)
        {
            if (GameIsPaused)
            {
                Resume();
                Cursor.visible = false;
            }
            else
            {
                Pause();
                Cursor.visible = true;
            }
        }
        // Runs after the toggle in the same frame, so a press that just paused also shows the
        // cursor; a press that resumed is unaffected because GameIsPaused is then false.
        if (Input.GetKeyDown(KeyCode.Escape) && GameIsPaused == true)
        {
            Cursor.visible = true;
        }
    }

    public bool CanPause = true;
    public void Resume()
    {
        if (InteractOverride == false)
        {
            pi.enabled = true;
        }
        bgSquare.SetActive(false);
        myGlobalVolume.SetActive(false);
        Cursor.visible = false;
        AudioListener.pause = false;

        //HUD open
        if (lastSavedLang != gm.langType) // only run if changing langType during pause
        {
            // Emptying every interact label keeps a message written in the old language from
            // reappearing once the labels are re-enabled below.
            for (int x = 0; x < interactText.Length; x++)
            {
                interactText[x].text = "";
            }
        }
        // Updated after the comparison so the next Resume checks against this language.
        lastSavedLang = gm.langType;
        //fix for changing languages while paused
        if (gm.langType == 0) //English
        {
            // Each branch enables exactly one of playerText[0] to playerText[7], the one matching
            // gm.langType, so playerText needs at least eight entries. A langType outside 0 to 7
            // leaves every player text disabled, as Pause left it.
            playerText[0].enabled = true;
            playerText[1].enabled = false;
            playerText[2].enabled = false;
            playerText[3].enabled = false;
            playerText[4].enabled = false;
            playerText[5].enabled = false;
            playerText[6].enabled = false;
            playerText[7].enabled = false;
        }
        if (gm.langType == 1) //Japanese
        {
            playerText[0].enabled = false;
            playerText[1].enabled = true;
            playerText[2].enabled = false;
            playerText[3].enabled = false;
            playerText[4].enabled = false;
            playerText[5].enabled = false;
            playerText[6].enabled = false;
            playerText[7].enabled = false;
        }
        if (gm.langType == 2) //Chinease
        {
            playerText[0].enabled = false;
            playerText[1].enabled = false;
            playerText[2].enabled = true;
            playerText[3].enabled = false;
            playerText[4].enabled = false;
            playerText[5].enabled = false;
            playerText[6].enabled = false;
            playerText[7].enabled = false;
        }
        if (gm.langType == 3) //Korean
        {
            playerText[0].enabled = false;
            playerText[1].enabled = false;
            playerText[2].enabled = false;
            playerText[3].enabled = true;
            playerText[4].enabled = false;
            playerText[5].enabled = false;
            playerText[6].enabled = false;
            playerText[7].enabled = false;
        }
        if (gm.langType == 4) //French
        {
            playerText[0].enabled = false;
            playerText[1].enabled = false;
            playerText[2].enabled = false;
            playerText[3].enabled = false;
            playerText[4].enabled = true;
            playerText[5].enabled = false;
            playerText[6].enabled = false;
            playerText[7].enabled = false;
        }
        if (gm.langType == 5) //Spanish
        {
            playerText[0].enabled = false;
            playerText[1].enabled = false;
            playerText[2].enabled = false;
            playerText[3].enabled = false;
            playerText[4].enabled = false;
            playerText[5].enabled = true;
            playerText[6].enabled = false;
            playerText[7].enabled = false;
        }
        if (gm.langType == 6) //Portuguese
        {
            playerText[0].enabled = false;
            playerText[1].enabled = false;
            playerText[2].enabled = false;
            playerText[3].enabled = false;
            playerText[4].enabled = false;
            playerText[5].enabled = false;
            playerText[6].enabled = true;
            playerText[7].enabled = false;
        }
        if (gm.langType == 7) //Indo
        {
            playerText[0].enabled = false;
            playerText[1].enabled = false;
            playerText[2].enabled = false;
            playerText[3].enabled = false;
            playerText[4].enabled = false;
            playerText[5].enabled = false;
            playerText[6].enabled = false;
            playerText[7].enabled = true;
        }
        // Objective, interact and ammo labels are all re-enabled regardless of language; unlike
        // playerText they are not filtered here.
        for (int x = 0; x < objectiveText.Length; x++)
        {
            objectiveText[x].enabled = true;
        }
        for (int x = 0; x < interactText.Length; x++)
        {
            interactText[x].enabled = true;
        }
        for (int x = 0; x < ammoText.Length; x++)
        {
            ammoText[x].enabled = true;
        }
        //End of Language setting

        pauseMenuUI.SetActive(false);
        optionsMenuUI.SetActive(false);
        controlsUI.SetActive(false);
        mainMenuUI.SetActive(false);
        quitMenuUI.SetActive(false);
        crosshair.SetActive(true);
        // Restoring timeScale to 1 lets scaled timers such as the interactables' FadeText run
        // again.
        Time.timeScale = 1f;
        GameIsPaused = false;
    }

    public void Pause()
    {
        pauseSound.Play();
        pi.enabled = false;
        bgSquare.SetActive(true);
        myGlobalVolume.SetActive(true);
        AudioListener.pause = true;
        // Stored here so Resume can detect a language change made from the options menu.
        lastSavedLang = gm.langType;
        //HUD close
        for (int x = 0; x < playerText.Length; x++)
        {
            playerText[x].enabled = false;
        }
        for (int x = 0; x < objectiveText.Length; x++)
        {
            objectiveText[x].enabled = false;
        }
        for (int x = 0; x < interactText.Length; x++)
        {
            interactText[x].enabled = false;
        }
        for (int x = 0; x < ammoText.Length; x++)
        {
            ammoText[x].enabled = false;
        }
        //End of HUD setting

        pauseMenuUI.SetActive(true);
        crosshair.SetActive(false);
        // timeScale 0 stops physics and scaled timers, but Update still runs, so Escape keeps
        // working.
        Time.timeScale = 0f;
        GameIsPaused = true;
    }

    public void PauseMenu()
    {
    }

    /// <summary>
    /// Each open method shows the cursor and swaps the pause canvas for one submenu; its Close
    /// partner swaps them back and leaves the cursor as it is, since the game stays paused.
    /// </summary>
    public void MainMenu()
    {
        Cursor.visible = true;
        pauseMenuUI.SetActive(false);
        mainMenuUI.SetActive(true);
    }

    public void CloseMainMenu()
    {
        pauseMenuUI.SetActive(true);
        mainMenuUI.SetActive(false);
    }

    public void OptionsMenu()
    {
        Cursor.visible = true;
        pauseMenuUI.SetActive(false);
        optionsMenuUI.SetActive(true);
    }

    public void CloseOptionsMenu()
    {
        pauseMenuUI.SetActive(true);
        optionsMenuUI.SetActive(false);
    }

    public void ControlsMenu()
    {
        Cursor.visible = true;
        pauseMenuUI.SetActive(false);
        controlsUI.SetActive(true);
    }

    public void CloseControlsMenu()
    {
        pauseMenuUI.SetActive(true);
        controlsUI.SetActive(false);
    }

    public void QuitMenu()
    {
        Cursor.visible = true;
        pauseMenuUI.SetActive(false);
        quitMenuUI.SetActive(true);
    }

    public void CloseQuitMenu()
    {
        pauseMenuUI.SetActive(true);
        quitMenuUI.SetActive(false);
    }

    /// <summary>
    /// Time.timeScale and AudioListener.pause are global and are not reset by a scene load, so they
    /// are restored first, along with the shared message lock.
    /// </summary>
    public void LoadMenu()
    {
        Time.timeScale = 1f;
        gm.overrideThis = false;
        AudioListener.pause = false;
        SceneManager.LoadScene(sceneId);
    }

    public void QuitGame()
    {
        // Has no effect in the editor; it only closes a built player.
        UnityEngine.Application.Quit();
    }
}
