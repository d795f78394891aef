/*
 * Switches underwater effects (blur object, low-pass cutoff, looping sound, fog colour and
 * density) from height and crouch state. Taken together, the effects are on only while
 * cr.isCrouching is true and the object is below waterHeight. SetUnderwater and SetNormal run only
 * when the state changes, so the sound is not restarted every frame.
 */
using UnityEngine;

public class Underwater : MonoBehaviour
{
    public Crouch cr;
    public float waterHeight;
    public bool isUnderwater;
    public Color normalColor;
    public Color underwaterColor;
    public GameObject blur;
    public AudioSource[] underwaterSFX;
    public AudioLowPassFilter m_Filter;

    void Start()
    {
        // 22000 Hz sits above the audible range, so the filter starts effectively open;
        // SetUnderwater lowers the cutoff to 1000 Hz to muffle sound.
        m_Filter.cutoffFrequency = 22000f;
    }
    void Update()
    {
        // Effects are applied only when the height test while crouching disagrees with the stored
        // flag, not on every frame.
        if ((transform.position.y < waterHeight && cr.isCrouching) != isUnderwater)  
        {
            if (cr.isCrouching)
            {
                isUnderwater = transform.position.y < (waterHeight);
                if (isUnderwater)
                {
                    SetUnderwater();
                }
                if (isUnderwater == false)
                {
                    SetNormal(); 
                }
            }
            else
            {
                isUnderwater = transform.position.y < (waterHeight);
                if (isUnderwater)
                {
                    SetUnderwater();
                }
                if (isUnderwater == false)
                {
                    SetNormal();
                }
            }
        }
        // Standing below waterHeight counts as out of the water; this undoes any underwater state
        // the block above set in the same frame.
        if (transform.position.y < waterHeight && isUnderwater && !cr.isCrouching)
        {
            isUnderwater = false;
            SetNormal();
        }
    }
    void SetNormal()
    {
        blur.SetActive(false);
        m_Filter.cutoffFrequency = 22000f;
        // Only the first source is used, and the length check allows the array to be empty.
        if (underwaterSFX.Length != 0)
        {
            underwaterSFX[0].Pause();
        }
        RenderSettings.fogColor = normalColor;
        RenderSettings.fogDensity = 0.01f;
    }
    void SetUnderwater()
    {
        blur.SetActive(true);
        m_Filter.cutoffFrequency = 1000f;
        if (underwaterSFX.Length != 0)
        {
            underwaterSFX[0].Play();
        }
        RenderSettings.fogColor = underwaterColor;
        RenderSettings.fogDensity = 0.1f;
    }
}
