/*
 * Builds the options screen from the live display and quality state and keeps pending choices in
 * the widgets until ApplySettings pushes them to Screen, QualitySettings and Application and
 * records them on the shared GameManager. The volume sliders work differently: they change the
 * mixers and the stored values at once. Start must run before ApplySettings, because it fills the
 * resolutions array that ApplySettings indexes. On later openings, Start restores the widgets from
 * the GameManager values saved by an earlier apply.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using TMPro;

public class OptionsMenu : MonoBehaviour
{

    public GameManager gm;

    [Header("Audio")]
    public AudioMixer musicMixer;
    public Slider musicSlider;

    public AudioMixer sfxMixer;
    public Slider sfxSlider;

    [Header("Graphics")]
    public TMP_Dropdown resolutionDropdown;
    public TMP_Dropdown languageDropdown;
    public TMP_Dropdown qualityDropdown;
    public TMP_Dropdown frameDropdown;
    public TMP_Text frameRateText;
    public int frameValue;
    public int qualityValue;
    public int resValue;

    public Toggle fullscreenToggle;
    public Toggle vSyncToggle;
    public Toggle photoSensToggle;

    /// <summary>
    /// Filled in Start from Screen.resolutions; resolution dropdown indices and resValue point into
    /// this array.
    /// </summary>
    Resolution[] resolutions;


    void Start()
    {

        gm = GameManager.gameManagerInstance;

        resolutions = Screen.resolutions;

        resolutionDropdown.ClearOptions();

        List<string> options = new();

        int currentResolutionIndex = 0;

        for (int i = 0; i < resolutions.Length; i++)
        {
            // Each entry reads like "1920 x 1080 @ 60.0Hz", with the refresh rate rounded to one
            // decimal.
            string option = resolutions[i].width + " x " + resolutions[i].height + " @ " + resolutions[i].refreshRateRatio.value.ToString("0.0") + "Hz";

            options.Add(option);

            // If no entry equals the current resolution, the index stays 0, the first entry.
            if(resolutions[i].Equals(Screen.currentResolution))
            {

                currentResolutionIndex=i;

            }

        }

        resolutionDropdown.AddOptions(options);

        resolutionDropdown.value = currentResolutionIndex;

        resolutionDropdown.RefreshShownValue();

        if(QualitySettings.vSyncCount == 0)
        {
            vSyncToggle.isOn = false;
        }
        else
        {
            vSyncToggle.isOn = true;
        }

        fullscreenToggle.isOn = Screen.fullScreen;

        int currentQualityIndex = QualitySettings.GetQualityLevel();
        qualityDropdown.value = currentQualityIndex;
        qualityDropdown.RefreshShownValue();

        // On later openings the saved GameManager values override the live state read above, and
        // the volume sliders are restored only here.
        if(gm.optionsFirstTime == false)
        {
            frameDropdown.value = gm.frameValue;
            resolutionDropdown.value = gm.resValue;
            languageDropdown.value = gm.langType;
            qualityDropdown.value = gm.quality;

            musicSlider.value = gm.musicVol;

            sfxSlider.value = gm.sfxVol;

            vSyncToggle.isOn = gm.isVSync;
            fullscreenToggle.isOn = gm.isFullscreen;

        }
        else
        {
            //defaults for first time
            gm.resValue = currentResolutionIndex;

            languageDropdown.value = gm.langType;

            // First-time defaults are quality level 5 and frame option 3, while the resolution
            // stays on the one matched above.
            gm.quality = 5;
            qualityValue = 5;
            qualityDropdown.value = 5;

            gm.frameValue = 3;
            frameDropdown.value = 3;

            gm.musicVol = 1;
            musicSlider.value = 1;

            gm.sfxVol = 1;
            sfxSlider.value = 1;

        }
        // Cleared so that every later Start takes the restore branch.
        gm.optionsFirstTime = false;
    }

    void Update()
    {
        // Copied every frame, so the language choice reaches the GameManager without
        // ApplySettings.
        gm.langType = languageDropdown.value;

        
    }



    /// <summary>
    /// Puts the widgets back to the last applied values and drops unapplied changes; volumes are
    /// left alone because their setters already store them.
    /// </summary>
    public void CloseOptions()
    {

        frameDropdown.value = gm.frameValue;
        resolutionDropdown.value = gm.resValue;
        languageDropdown.value = gm.langType;
        qualityDropdown.value = gm.quality;

        vSyncToggle.isOn = gm.isVSync;
        fullscreenToggle.isOn = gm.isFullscreen;
  
      
    }

    public void SetResolution(int resolutionIndex)
    {
        resValue = resolutionIndex;
    }

    public void SetVolume(float volume)
    {
        
        // Maps the linear slider value to decibels: 1 gives 0 dB, 0.5 about -6 dB and 0.1 gives
        // -20 dB.
        musicMixer.SetFloat("MusicVol", Mathf.Log10(volume) * 20);

        gm.musicVol = volume;

    }

    public void SetVolumeFX(float volumeFX)
    {
        sfxMixer.SetFloat("SFXVol", Mathf.Log10(volumeFX) * 20);
        
        gm.sfxVol = volumeFX;
    }


    public void SetQuality(int qualityIndex)
    {
        qualityValue = qualityIndex;
    }



    public void ApplySettings()
    {
        //Apply resolution
        Resolution resolution = resolutions[resValue];

        // Uses resValue from SetResolution together with the fullscreen state from before the
        // toggle below is applied.
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);

        gm.resValue = resolutionDropdown.value;

        //Apply FullScreen or Window
        Screen.fullScreen = fullscreenToggle.isOn;
        gm.isFullscreen = fullscreenToggle.isOn;

        //Apply V-sync
        if(vSyncToggle.isOn)
        {
            QualitySettings.vSyncCount = 1;
        }
        else
        {
            
            QualitySettings.vSyncCount = 0;
        }

        gm.isVSync = vSyncToggle.isOn;

        //Apply frame rate option
        if(frameDropdown.value != 4)
        {
            // Every option except index 4 takes its cap from the number shown in frameRateText,
            // and int.Parse throws if that text is not an integer. Index 4 sets -1, the platform
            // default rate.
            Application.targetFrameRate = int.Parse(frameRateText.text);
        }

        else
        {
            Application.targetFrameRate = -1;
        }

        gm.frameValue = frameDropdown.value;

        //Set quality index by array number
        QualitySettings.SetQualityLevel(qualityDropdown.value);

        gm.quality = qualityDropdown.value;

    }

}
