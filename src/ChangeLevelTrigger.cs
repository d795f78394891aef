/*
 * Loads scene sceneId asynchronously once, when a Player-tagged collider enters, and drives the
 * loading bar from the load's progress each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class ChangeLevelTrigger : MonoBehaviour
{
    public int sceneId;      // The scene to switch to
    public bool canUse = true;

    public GameObject loadingScreen;
    public Image loadingBarFill;

    void Update()
    {
        
    }

     void OnTriggerEnter(Collider other){
        if(other.gameObject.tag=="Player" && canUse){
            StartCoroutine(LoadSceneAsync(sceneId));
            // Clearing canUse keeps later entries from starting a second load.
            canUse = false;
        }
    }

     IEnumerator LoadSceneAsync(int sceneId){
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneId);

        loadingScreen.SetActive(true);

        while(!operation.isDone){
            // Load progress stops at 0.9 until activation, so dividing by 0.9 fills the whole bar;
            // 0.45 fills half.
            float progress = Mathf.Clamp01(operation.progress/0.9f);
            loadingBarFill.fillAmount = progress;
            yield return null;
        }
    }
}
