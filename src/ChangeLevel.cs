using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads the build-index scene in sceneId, replacing all open scenes; meant to be wired to a UI
/// event.
/// </summary>
public class ChangeLevel : MonoBehaviour
{
    public int sceneId;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeCurrentLevel()
    {
        SceneManager.LoadScene(sceneId);
    }
}
