using System;
using System.Formats.Nrbf;
using System.IO;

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

    /// <summary>
    /// Reads a save that SavedGame wrote with BinaryFormatter. The NRBF reader only reads the
    /// file's records and builds none of the types that it names.
    /// </summary>
    public static SaveGameData Read(Stream stream)
    {
        ClassRecord record = NrbfDecoder.DecodeClassRecord(stream);
        if (!record.TypeNameMatches(typeof(SaveGameData)))
        {
            throw new InvalidCastException("The save holds " + record.TypeName.FullName + ", not SaveGameData.");
        }

        return new SaveGameData
        {
            lastSavedAddress = record.GetInt32("lastSavedAddress"),
            langType = record.GetInt32("langType"),
            quality = record.GetInt32("quality"),
            frameValue = record.GetInt32("frameValue"),
            resValue = record.GetInt32("resValue"),
            musicVol = record.GetSingle("musicVol"),
            sfxVol = record.GetSingle("sfxVol"),
            isFullscreen = record.GetBoolean("isFullscreen"),
            isVSync = record.GetBoolean("isVSync"),
            beatTheGame = record.GetBoolean("beatTheGame"),
            optionsFirstTime = record.GetBoolean("optionsFirstTime"),
        };
    }
}
