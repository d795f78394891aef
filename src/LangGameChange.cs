/*
 * Shows the GameObjects for one language and hides all the others, based on GameManager.langType.
 * Each frame, Update matches langType against the values 0 to 7, each tied to one array. It
 * activates every object in that array and deactivates every object in the other seven. A value
 * outside 0 to 7 matches no branch, so every object keeps its current state, and an empty array is
 * simply skipped by its loop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LangGameChange : MonoBehaviour
{
    public GameManager gm;

    /// <summary>
    /// Each array holds the objects for one langType value: langEN 0, langJP 1, langSC 2, langKR 3,
    /// langFR 4, langSP 5, langBR 6, langIN 7.
    /// </summary>
    public GameObject[] langEN;
    public GameObject[] langJP;

    public GameObject[] langSC;

    public GameObject[] langKR;

    public GameObject[] langFR;

    public GameObject[] langSP;

    public GameObject[] langBR;

    public GameObject[] langIN;

    // Start is called before the first frame update
    void Start()
    {
        // Taken from the shared GameManager instance, whose langType OpeningLoad's Lang methods
        // set and SavedGame stores.
        gm = GameManager.gameManagerInstance;
    }

    // Update is called once per frame
    void Update()
    {
        // langType 0 turns the langEN objects on and the other seven arrays off. Every branch
        // writes all eight arrays, so switching from any language to another leaves nothing from
        // the earlier one visible.
        if(gm.langType == 0)
        {
            // The loops run in array order. An object listed in two arrays ends up with the state
            // its later loop sets; in this branch, an object in both langEN and langIN ends up
            // off.
            for(int i = 0; i < langEN.Length; i++)
            {
                langEN[i].SetActive(true);
            }

            for(int j = 0; j < langJP.Length; j++)
            {
                langJP[j].SetActive(false);
            }

            for (int k = 0; k < langSC.Length; k++)
            {
                langSC[k].SetActive(false);
            }

            for (int l = 0; l < langKR.Length; l++)
            {
                langKR[l].SetActive(false);
            }

            for (int m = 0; m < langFR.Length; m++)
            {
                langFR[m].SetActive(false);
            }

            for (int n = 0; n < langSP.Length; n++)
            {
                langSP[n].SetActive(false);
            }

            for (int o = 0; o < langBR.Length; o++)
            {
                langBR[o].SetActive(false);
            }

            for (int p = 0; p < langIN.Length; p++)
            {
                langIN[p].SetActive(false);
            }
        }

        // langType 1 keeps only the langJP objects active. For example, after OpeningLoad.LangJP
        // sets 1, the next frame switches langEN off and langJP on.
        if(gm.langType == 1)
        {
            for (int i = 0; i < langEN.Length; i++)
            {
                langEN[i].SetActive(false);
            }

            for (int j = 0; j < langJP.Length; j++)
            {
                langJP[j].SetActive(true);
            }

            for (int k = 0; k < langSC.Length; k++)
            {
                langSC[k].SetActive(false);
            }

            for (int l = 0; l < langKR.Length; l++)
            {
                langKR[l].SetActive(false);
            }

            for (int m = 0; m < langFR.Length; m++)
            {
                langFR[m].SetActive(false);
            }

            for (int n = 0; n < langSP.Length; n++)
            {
                langSP[n].SetActive(false);
            }

            for (int o = 0; o < langBR.Length; o++)
            {
                langBR[o].SetActive(false);
            }

            for (int p = 0; p < langIN.Length; p++)
            {
                langIN[p].SetActive(false);
            }
        }

        // langType 2 keeps only the langSC objects active and switches all seven other arrays off.
        if (gm.langType == 2)
        {
            for (int i = 0; i < langEN.Length; i++)
            {
                langEN[i].SetActive(false);
            }

            for (int j = 0; j < langJP.Length; j++)
            {
                langJP[j].SetActive(false);
            }

            for (int k = 0; k < langSC.Length; k++)
            {
                langSC[k].SetActive(true);
            }

            for (int l = 0; l < langKR.Length; l++)
            {
                langKR[l].SetActive(false);
            }

            for (int m = 0; m < langFR.Length; m++)
            {
                langFR[m].SetActive(false);
            }

            for (int n = 0; n < langSP.Length; n++)
            {
                langSP[n].SetActive(false);
            }

            for (int o = 0; o < langBR.Length; o++)
            {
                langBR[o].SetActive(false);
            }

            for (int p = 0; p < langIN.Length; p++)
            {
                langIN[p].SetActive(false);
            }
        }

        // langType 3 turns on only langKR. The work is redone every frame even when langType is
        // unchanged, so any other script that toggles these objects is overridden on the next
        // frame.
        if (gm.langType == 3)
        {
            for (int i = 0; i < langEN.Length; i++)
            {
                langEN[i].SetActive(false);
            }

            for (int j = 0; j < langJP.Length; j++)
            {
                langJP[j].SetActive(false);
            }

            for (int k = 0; k < langSC.Length; k++)
            {
                langSC[k].SetActive(false);
            }

            for (int l = 0; l < langKR.Length; l++)
            {
                langKR[l].SetActive(true);
            }

            for (int m = 0; m < langFR.Length; m++)
            {
                langFR[m].SetActive(false);
            }

            for (int n = 0; n < langSP.Length; n++)
            {
                langSP[n].SetActive(false);
            }

            for (int o = 0; o < langBR.Length; o++)
            {
                langBR[o].SetActive(false);
            }

            for (int p = 0; p < langIN.Length; p++)
            {
                langIN[p].SetActive(false);
            }
        }

        // langType 4 activates langFR and deactivates the rest. If OpeningLoad.LangFR runs
        // mid-scene, the objects swap on the following Update.
        if (gm.langType == 4)
        {
            for (int i = 0; i < langEN.Length; i++)
            {
                langEN[i].SetActive(false);
            }

            for (int j = 0; j < langJP.Length; j++)
            {
                langJP[j].SetActive(false);
            }

            for (int k = 0; k < langSC.Length; k++)
            {
                langSC[k].SetActive(false);
            }

            for (int l = 0; l < langKR.Length; l++)
            {
                langKR[l].SetActive(false);
            }

            for (int m = 0; m < langFR.Length; m++)
            {
                langFR[m].SetActive(true);
            }

            for (int n = 0; n < langSP.Length; n++)
            {
                langSP[n].SetActive(false);
            }

            for (int o = 0; o < langBR.Length; o++)
            {
                langBR[o].SetActive(false);
            }

            for (int p = 0; p < langIN.Length; p++)
            {
                langIN[p].SetActive(false);
            }
        }

        // langType 5 activates langSP and switches the other seven arrays off.
        if (gm.langType == 5)
        {
            for (int i = 0; i < langEN.Length; i++)
            {
                langEN[i].SetActive(false);
            }

            for (int j = 0; j < langJP.Length; j++)
            {
                langJP[j].SetActive(false);
            }

            for (int k = 0; k < langSC.Length; k++)
            {
                langSC[k].SetActive(false);
            }

            for (int l = 0; l < langKR.Length; l++)
            {
                langKR[l].SetActive(false);
            }

            for (int m = 0; m < langFR.Length; m++)
            {
                langFR[m].SetActive(false);
            }

            for (int n = 0; n < langSP.Length; n++)
            {
                langSP[n].SetActive(true);
            }

            for (int o = 0; o < langBR.Length; o++)
            {
                langBR[o].SetActive(false);
            }

            for (int p = 0; p < langIN.Length; p++)
            {
                langIN[p].SetActive(false);
            }
        }

        // langType 6 activates langBR and switches the other seven arrays off.
        if (gm.langType == 6)
        {
            for (int i = 0; i < langEN.Length; i++)
            {
                langEN[i].SetActive(false);
            }

            for (int j = 0; j < langJP.Length; j++)
            {
                langJP[j].SetActive(false);
            }

            for (int k = 0; k < langSC.Length; k++)
            {
                langSC[k].SetActive(false);
            }

            for (int l = 0; l < langKR.Length; l++)
            {
                langKR[l].SetActive(false);
            }

            for (int m = 0; m < langFR.Length; m++)
            {
                langFR[m].SetActive(false);
            }

            for (int n = 0; n < langSP.Length; n++)
            {
                langSP[n].SetActive(false);
            }

            for (int o = 0; o < langBR.Length; o++)
            {
                langBR[o].SetActive(true);
            }

            for (int p = 0; p < langIN.Length; p++)
            {
                langIN[p].SetActive(false);
            }
        }

        // langType 7 activates langIN and switches the other seven arrays off. This is the highest
        // value that matches a branch, so an 8 would leave the previous frame's state untouched.
        if (gm.langType == 7)
        {
            for (int i = 0; i < langEN.Length; i++)
            {
                langEN[i].SetActive(false);
            }

            for (int j = 0; j < langJP.Length; j++)
            {
                langJP[j].SetActive(false);
            }

            for (int k = 0; k < langSC.Length; k++)
            {
                langSC[k].SetActive(false);
            }

            for (int l = 0; l < langKR.Length; l++)
            {
                langKR[l].SetActive(false);
            }

            for (int m = 0; m < langFR.Length; m++)
            {
                langFR[m].SetActive(false);
            }

            for (int n = 0; n < langSP.Length; n++)
            {
                langSP[n].SetActive(false);
            }

            for (int o = 0; o < langBR.Length; o++)
            {
                langBR[o].SetActive(false);
            }

            for (int p = 0; p < langIN.Length; p++)
            {
                langIN[p].SetActive(true);
            }
        }
    }
}
