/*
 * Fades a list of audio sources to silence when something enters the trigger, at most once per
 * component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeTrigger : MonoBehaviour {

    public AudioSource[] audioData;

    public float secondsToFade;

    public Collider thisCollider;

    private bool isFading;

    private void OnTriggerEnter(Collider other)
    {
        // One fade only, so later entries do not speed it up.
        if (!isFading)
        {
            isFading = true;
            StartCoroutine(AudioFadeOut());
        }
    }

    private IEnumerator AudioFadeOut() {
        // Sources fade one after another, not together, and each takes about secondsToFade. The
        // collider turns off as soon as the first one ends.
        for (int i = 0; i < audioData.Length; i++) {
            while (audioData[i].volume > 0.01f) {
                audioData[i].volume -= Time.deltaTime / secondsToFade;

                yield return null;
            }

            audioData[i].volume = 0;
            audioData[i].Stop();

            thisCollider.enabled = false;
        }
    }
}
