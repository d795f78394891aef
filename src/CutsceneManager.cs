/*
 * Plays a localized cutscene. gm.langType picks one of eight sentence arrays and its text display,
 * index picks the sentence, and counter drives the animator's toAnim parameter. Enter, Space or
 * AdvanceNext raise counter and call NextSentence, which moves index forward and restarts Type to
 * write the new line. Escape toggles a skip menu that Update enforces each frame by freezing time
 * and audio until DoNotLoadLevel resumes play or LoadLevel loads sceneId asynchronously behind a
 * loading bar.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CutsceneManager : MonoBehaviour
{
    public GameManager gm;

    [SerializeField] private Animator cutsceneAnimationController;

    /// <summary>
    /// Rises with every advance and is copied to the animator's toAnim integer every frame, so
    /// animation states follow the dialogue position.
    /// </summary>
    public int counter;

    public TextMeshProUGUI textDisplayEN;
    public TextMeshProUGUI textDisplayJP;
    public TextMeshProUGUI textDisplaySC;
    public TextMeshProUGUI textDisplayKR;
    public TextMeshProUGUI textDisplayFR;
    public TextMeshProUGUI textDisplaySP;
    public TextMeshProUGUI textDisplayBR;
    public TextMeshProUGUI textDisplayIN;

    public string[] sentencesEN;
    public string[] sentencesJP;
    public string[] sentencesSC;
    public string[] sentencesKR;
    public string[] sentencesFR;
    public string[] sentencesSP;
    public string[] sentencesBR;
    public string[] sentencesIN;

    /// <summary>
    /// One position shared by all eight arrays. NextSentence bounds it only by the active
    /// language's array, while Update reads it from every non-empty array, so each non-empty array
    /// needs an entry at every index reached.
    /// </summary>
    public int index;
    public int sceneId;
    public GameObject textBG;
    public GameObject skipUI;
    public bool isSkipping;
    public bool canProgressText;
    public AudioSource pauseSound;

    //Loading Screen
    public GameObject loadingScreen;
    public Image loadingBarFill;

    void Start()
    {
        // Must be set before Type starts, because StartCoroutine runs Type up to its first yield
        // at once and Type reads gm.langType.
        gm = GameManager.gameManagerInstance;

        StartCoroutine(Type());
        skipUI.SetActive(false);
        isSkipping = false;
        canProgressText = true;
        loadingScreen.SetActive(false);
        // Lets the pause sound play while Pause keeps AudioListener.pause on, and keeps it
        // independent of the listener volume.
        pauseSound.ignoreListenerPause = true;
        pauseSound.ignoreListenerVolume = true;
    }

    void Update()
    {
        cutsceneAnimationController.SetInteger("toAnim", counter);

        // Each of the eight loops repeats the same check and overwrites textBG, so the background
        // follows the last array in this order that has any entries: an empty string at index
        // hides it, any other text shows it. A zero-length array skips its loop and leaves the
        // earlier result in place.
        for (int i = 0; i < sentencesEN.Length; i++)
        {
            if (sentencesEN[index] == "")
            {
                textBG.SetActive(false);
            }
            else
            {
                textBG.SetActive(true);
            }
        }

        for (int i = 0; i < sentencesJP.Length; i++)
        {
            if (sentencesJP[index] == "")
            {
                textBG.SetActive(false);
            }
            else
            {
                textBG.SetActive(true);
            }
        }

        for (int i = 0; i < sentencesSC.Length; i++)
        {
            if (sentencesSC[index] == "")
            {
                textBG.SetActive(false);
            }
            else
            {
                textBG.SetActive(true);
            }
        }

        for (int i = 0; i < sentencesKR.Length; i++)
        {
            if (sentencesKR[index] == "")
            {
                textBG.SetActive(false);
            }
            else
            {
                textBG.SetActive(true);
            }
        }

        for (int i = 0; i < sentencesFR.Length; i++)
        {
            if (sentencesFR[index] == "")
            {
                textBG.SetActive(false);
            }
            else
            {
                textBG.SetActive(true);
            }
        }

        for (int i = 0; i < sentencesSP.Length; i++)
        {
            if (sentencesSP[index] == "")
            {
                textBG.SetActive(false);
            }
            else
            {
                textBG.SetActive(true);
            }
        }

        for (int i = 0; i < sentencesBR.Length; i++)
        {
            if (sentencesBR[index] == "")
            {
                textBG.SetActive(false);
            }
            else
            {
                textBG.SetActive(true);
            }
        }

        for (int i = 0; i < sentencesIN.Length; i++)
        {
            if (sentencesIN[index] == "")
            {
                textBG.SetActive(false);
            }
            else
            {
                textBG.SetActive(true);
            }
        }

        // Manual advance needs canProgressText and a closed skip menu; counter moves before
        // NextSentence so the animation and the text step together.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
        {
            if (canProgressText == true && isSkipping == false)
            {
                counter++;
                NextSentence();
            }
        }

        // Toggles the skip menu; the pause sound plays only when the menu opens.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isSkipping == false)
            {
                isSkipping = true;
                pauseSound.Play();
            }
            else
            {
                isSkipping = false;
            }
        }

        // Reapplied every frame from isSkipping, so a Time.timeScale, AudioListener.pause or
        // cursor change made elsewhere is overwritten on the next frame while this component runs.
        if (isSkipping)
        {
            Pause();
            Cursor.visible = true;
        }
        else
        {
            Resume();
            Cursor.visible = false;
        }
    }

    /// <summary>
    /// Writes the sentence at index into the display for gm.langType and then yields one frame. For
    /// a given langType only its own branch matches, and the Length check skips a language that has
    /// no sentences.
    /// </summary>
    IEnumerator Type()
    {
        if (gm.langType == 0 && sentencesEN.Length > 0)
        {
            textDisplayEN.text = sentencesEN[index];
            yield return null;
        }

        if (gm.langType == 1 && sentencesJP.Length > 0)
        {
            textDisplayJP.text = sentencesJP[index];
            yield return null;
        }

        if (gm.langType == 2 && sentencesSC.Length > 0)
        {
            textDisplaySC.text = sentencesSC[index];
            yield return null;
        }

        if (gm.langType == 3 && sentencesKR.Length > 0)
        {
            textDisplayKR.text = sentencesKR[index];
            yield return null;
        }

        if (gm.langType == 4 && sentencesFR.Length > 0)
        {
            textDisplayFR.text = sentencesFR[index];
            yield return null;
        }

        if (gm.langType == 5 && sentencesSP.Length > 0)
        {
            textDisplaySP.text = sentencesSP[index];
            yield return null;
        }

        if (gm.langType == 6 && sentencesBR.Length > 0)
        {
            textDisplayBR.text = sentencesBR[index];
            yield return null;
        }

        if (gm.langType == 7 && sentencesIN.Length > 0)
        {
            textDisplayIN.text = sentencesIN[index];
            yield return null;
        }
    }

    /// <summary>
    /// A timeScale of 0 halts scaled time, and AudioListener.pause silences every source that does
    /// not ignore it.
    /// </summary>
    public void Pause()
    {
        AudioListener.pause = true;
        Time.timeScale = 0f;
        skipUI.SetActive(true);
    }

    public void Resume()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        skipUI.SetActive(false);
    }

    /// <summary>
    /// Advances only while the active language has a later sentence; otherwise it just clears the
    /// display and leaves index unchanged. Example: with three sentences, a call at index 1 moves
    /// to index 2 and shows the last line, and a call at index 2 only clears the text.
    /// </summary>
    public void NextSentence()
    {
        if (gm.langType == 0)
        {
            if (index < sentencesEN.Length - 1)
            {
                index++;
                textDisplayEN.text = "";
                StartCoroutine(Type());
            }
            else
            {
                textDisplayEN.text = "";
            }
        }

        if (gm.langType == 1)
        {
            if (index < sentencesJP.Length - 1)
            {
                index++;
                textDisplayJP.text = "";
                StartCoroutine(Type());
            }
            else
            {
                textDisplayJP.text = "";
            }
        }

        if (gm.langType == 2)
        {
            if (index < sentencesSC.Length - 1)
            {
                index++;
                textDisplaySC.text = "";
                StartCoroutine(Type());
            }
            else
            {
                textDisplaySC.text = "";
            }
        }

        if (gm.langType == 3)
        {
            if (index < sentencesKR.Length - 1)
            {
                index++;
                textDisplayKR.text = "";
                StartCoroutine(Type());
            }
            else
            {
                textDisplayKR.text = "";
            }
        }

        if (gm.langType == 4)
        {
            if (index < sentencesFR.Length - 1)
            {
                index++;
                textDisplayFR.text = "";
                StartCoroutine(Type());
            }
            else
            {
                textDisplayFR.text = "";
            }
        }

        if (gm.langType == 5)
        {
            if (index < sentencesSP.Length - 1)
            {
                index++;
                textDisplaySP.text = "";
                StartCoroutine(Type());
            }
            else
            {
                textDisplaySP.text = "";
            }
        }

        if (gm.langType == 6)
        {
            if (index < sentencesBR.Length - 1)
            {
                index++;
                textDisplayBR.text = "";
                StartCoroutine(Type());
            }
            else
            {
                textDisplayBR.text = "";
            }
        }

        if (gm.langType == 7)
        {
            if (index < sentencesIN.Length - 1)
            {
                index++;
                textDisplayIN.text = "";
                StartCoroutine(Type());
            }
            else
            {
                textDisplayIN.text = "";
            }
        }
    }

    /// <summary>
    /// Same as a key press but ignores canProgressText and the skip menu, for use from animation
    /// events.
    /// </summary>
    public void AdvanceNext()
    {
        counter++;
        NextSentence();
    }

    /// <summary>
    /// While false, Enter and Space stop advancing the cutscene until EnableProgress runs; Start
    /// sets it true.
    /// </summary>
    public void DisableProgress()
    {
        canProgressText = false;
    }
    public void EnableProgress()
    {
        canProgressText = true;
    }

    /// <summary>
    /// isSkipping is cleared as well as time and audio, otherwise Update would call Pause again on
    /// the next frame. Time.timeScale is static, so the value set here carries into the loaded
    /// scene.
    /// </summary>
    public void LoadLevel()
    {
        Time.timeScale = 1f;
        isSkipping = false;
        AudioListener.pause = false;
        StartCoroutine(LoadSceneAsync(sceneId));
    }

    public void DoNotLoadLevel()
    {
        Time.timeScale = 1f;
        isSkipping = false;
        AudioListener.pause = false;
        skipUI.SetActive(false);
    }

    /// <summary>
    /// Unlike LoadLevel, leaves isSkipping, Time.timeScale and AudioListener.pause as they are, so
    /// an open skip menu stays paused while loading.
    /// </summary>
    public void ChangeLevel()
    {
        StartCoroutine(LoadSceneAsync(sceneId));
    }

    /// <summary>
    /// Unity reports async load progress only up to 0.9 until the scene activates, so dividing by
    /// 0.9 maps that range onto a full bar: progress 0.45 fills half and 0.9 fills it. The loop
    /// ends when the operation finishes and the new scene replaces this one.
    /// </summary>
    IEnumerator LoadSceneAsync(int sceneId)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneId);
        loadingScreen.SetActive(true);

        while (!operation.isDone)
        {
            float progressValue = Mathf.Clamp01(operation.progress / 0.9f);
            loadingBarFill.fillAmount = progressValue;

            yield return null;
        }
    }
}
