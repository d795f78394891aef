using UnityEngine;

public class SoundInAnimation : MonoBehaviour
{
    public AudioSource m_AudioData;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Play restarts the source if it is already playing.
    /// </summary>
    public void PlayAudio()
    {
        m_AudioData.Play();
    }
}
