/*
 * While the game is paused, pressing Escape resets the options widgets to the values last stored
 * on the GameManager, as OptionsMenu.CloseOptions does, so unapplied changes are dropped.
 */
using UnityEngine;

public class RevertOp : MonoBehaviour
{

    public OptionsMenu om;
    public PauseGame pg;
    public GameManager gm;

    void Start()
    {
        gm = GameManager.gameManagerInstance;
    }

    void Update()
    {

        if(pg.GameIsPaused == true)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {

                om.frameDropdown.value = gm.frameValue;
                om.resolutionDropdown.value = gm.resValue;
                om.languageDropdown.value = gm.langType;
                om.qualityDropdown.value = gm.quality;

                om.vSyncToggle.isOn = gm.isVSync;
                om.fullscreenToggle.isOn = gm.isFullscreen;

            }

        }

    }
}
