using UnityEngine;
using UnityEngine.SceneManagement;

public class ReloadLevel : MonoBehaviour
{
    /// <summary>
    /// Time is reset first because the level may be reloaded from a pause that set timeScale to 0.
    /// </summary>
    public void ReloadCurrentLevel()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex, LoadSceneMode.Single);
    }
}
