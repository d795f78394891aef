/*
 * Steadily lowers an audio source's volume once the object starts, then silences and stops it.
 */
using UnityEngine;
using System.Collections;

public class FadeSound : MonoBehaviour
{
    public AudioSource audioData;
    public float secondsToFade;

    void Start() {
        StartCoroutine(AudioFadeOut());
    }
    
    IEnumerator AudioFadeOut() {
        while (audioData.volume > 0.01f) {
            // Drops 1/secondsToFade per second, so volume 1 with secondsToFade 2 fades in about
            // two seconds.
            audioData.volume -= Time.deltaTime / secondsToFade;
            yield return null;
        }
        audioData.volume = 0.0f;
        audioData.Stop();
    }
}
