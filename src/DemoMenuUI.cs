/*
 * Drives a menu by switching panel and logo objects on and off. OpenMain shows the main panel and
 * both logos and hides every sub-panel. Each sub-panel's Open method shows only that panel and
 * hides the main panel and logos.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DemoMenuUI : MonoBehaviour
{
    [SerializeField]
    private Animator mainMenuAnim;
    public GameObject logo;
    public GameObject logo2;
    public GameObject mainMenu;
    public GameObject controlsMenu;
    public GameObject optionsMenu;
    public GameObject quitMenu;

    public void PlayTheGame()
    {
        mainMenu.SetActive(false);
        mainMenuAnim.SetTrigger("toAnim");
    }

    public void ChangeLevel()
    {
        // Loads the next scene in build order, for example from index 2 to 3. On the last scene in
        // the build list there is no next index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void OpenMain()
    {
        mainMenu.SetActive(true);
        logo.SetActive(true);
        logo2.SetActive(true);
        controlsMenu.SetActive(false);
        optionsMenu.SetActive(false);
        quitMenu.SetActive(false);
    }

    public void OpenControls()
    {
        // The other sub-panels are not hidden here; only OpenMain clears them all.
        controlsMenu.SetActive(true);
        logo.SetActive(false);
        logo2.SetActive(false);
        mainMenu.SetActive(false);
    }

    public void OpenOptions()
    {
        optionsMenu.SetActive(true);
        logo.SetActive(false);
        logo2.SetActive(false);
        mainMenu.SetActive(false);
    }

    public void OpenQuit()
    {
        quitMenu.SetActive(true);
        logo.SetActive(false);
        logo2.SetActive(false);
        mainMenu.SetActive(false);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
