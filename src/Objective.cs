/*
 * Shows one localized objective line for about nine and a half seconds after the scene starts.
 * Start launches ShowObjective, and meanwhile Update writes the text for GameManager.langType into
 * its own TextMeshPro label each frame and blanks the other seven. When the wait ends, the
 * coroutine blanks every label and disables the component so Update no longer runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class Objective : MonoBehaviour
{
    /// <summary>
    /// Each label pairs with the textDisplay string of the same suffix. objective and textDisplay
    /// have no suffix and serve langType 0.
    /// </summary>
    public TextMeshProUGUI objective;
    public TextMeshProUGUI objectiveJP;
    public TextMeshProUGUI objectiveSC;
    public TextMeshProUGUI objectiveKR;
    public TextMeshProUGUI objectiveFR;
    public TextMeshProUGUI objectiveSP;
    public TextMeshProUGUI objectiveBR;
    public TextMeshProUGUI objectiveIN;
    public GameManager gm;
    public AudioSource audioData;
    [TextArea]
    public string textDisplay;
    [TextArea]
    public string textDisplayJP;
    [TextArea]
    public string textDisplaySC;
    [TextArea]
    public string textDisplayKR;
    [TextArea]
    public string textDisplayFR;
    [TextArea]
    public string textDisplaySP;
    [TextArea]
    public string textDisplayBR;
    [TextArea]
    public string textDisplayIN;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.gameManagerInstance;

        // Timing runs from here: the audio starts 2 seconds in and the labels are cleared at 9.5
        // seconds.
        StartCoroutine(ShowObjective());
    }

    // Update is called once per frame
    void Update()
    {
        // Values 0 to 7 each pick one label. Any other value matches no branch, leaving the labels
        // as they were in the previous frame.
        if(gm.langType == 0)
        {
            objective.text = textDisplay;

            // Because the other labels are blanked each frame, a langType change mid-display swaps
            // the text at once. For example, going from 0 to 1 moves the line from objective to
            // objectiveJP.
            objectiveJP.text = "";

            objectiveSC.text = "";

            objectiveKR.text = "";

            objectiveFR.text = "";

            objectiveSP.text = "";

            objectiveBR.text = "";

            objectiveIN.text = "";
        }

        if (gm.langType == 1)
        {
            objective.text = "";

            objectiveJP.text = textDisplayJP;

            objectiveSC.text = "";

            objectiveKR.text = "";

            objectiveFR.text = "";

            objectiveSP.text = "";

            objectiveBR.text = "";

            objectiveIN.text = "";
        }

        if (gm.langType == 2)
        {
            objective.text = "";

            objectiveJP.text = "";

            objectiveSC.text = textDisplaySC;

            objectiveKR.text = "";

            objectiveFR.text = "";

            objectiveSP.text = "";

            objectiveBR.text = "";

            objectiveIN.text = "";
        }

        if (gm.langType == 3)
        {
            objective.text = "";

            objectiveJP.text = "";

            objectiveSC.text = "";

            objectiveKR.text = textDisplayKR;

            objectiveFR.text = "";

            objectiveSP.text = "";

            objectiveBR.text = "";

            objectiveIN.text = "";
        }

        if (gm.langType == 4)
        {
            objective.text = "";

            objectiveJP.text = "";

            objectiveSC.text = "";

            objectiveKR.text = "";

            objectiveFR.text = textDisplayFR;

            objectiveSP.text = "";

            objectiveBR.text = "";

            objectiveIN.text = "";
        }

        if (gm.langType == 5)
        {
            objective.text = "";

            objectiveJP.text = "";

            objectiveSC.text = "";

            objectiveKR.text = "";

            objectiveFR.text = "";

            objectiveSP.text = textDisplaySP;

            objectiveBR.text = "";

            objectiveIN.text = "";
        }

        if (gm.langType == 6)
        {
            objective.text = "";

            objectiveJP.text = "";

            objectiveSC.text = "";

            objectiveKR.text = "";

            objectiveFR.text = "";

            objectiveSP.text = "";

            objectiveBR.text = textDisplayBR;

            objectiveIN.text = "";
        }

        if (gm.langType == 7)
        {
            objective.text = "";

            objectiveJP.text = "";

            objectiveSC.text = "";

            objectiveKR.text = "";

            objectiveFR.text = "";

            objectiveSP.text = "";

            objectiveBR.text = "";

            objectiveIN.text = textDisplayIN;
        }
    }

    IEnumerator ShowObjective()
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 keeps the objective on screen until
        // time runs again.
        yield return new WaitForSeconds(2f);

        // audioData plays once, 2 seconds after Start, and is not stopped when the text clears.
        audioData.Play();

        yield return new WaitForSeconds(7.5f);

        // The labels are blanked here as well, since once Update stops nothing else clears them.
        objective.text = "";
        objectiveJP.text = "";
        objectiveSC.text = "";
        objectiveKR.text = "";
        objectiveFR.text = "";
        objectiveSP.text = "";
        objectiveBR.text = "";
        objectiveIN.text = "";
        // Update writes the text every frame, so it stops here to keep the objective cleared.
        enabled = false;
    }    
}
