using UnityEngine;
using UnityEngine.SceneManagement;

public class SeamlessChange : MonoBehaviour
{
    public int sceneId;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Loads the scene as soon as the player touches the trigger, with no loading screen.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            SceneManager.LoadScene(sceneId);
        }
    }
}
