using System;

/// <summary>
/// The settings and progress that SavedGame writes to disk and GameLoader reads back.
/// </summary>
[Serializable]
public class SaveGameData
{
    public int lastSavedAddress;
    public int langType;
    public int quality;
    public int frameValue;
    public int resValue;
    public float musicVol;
    public float sfxVol;
    public bool isFullscreen;
    public bool isVSync;
    public bool beatTheGame;
    public bool optionsFirstTime;
}
