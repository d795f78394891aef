/*
 * Looks up an AudioSource by object name at start, plays it once when it is first found silent,
 * and fades it out on request. isActive stays set after that, so a song the fade has stopped is
 * not played again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckMusic : MonoBehaviour
{
    private GameObject _music;
    public string songObjectName;

    private AudioSource song;

    public bool isActive;

    public float secondsToFade;

    // Start is called before the first frame update
    void Start()
    {
        _music = GameObject.Find(songObjectName);

        song = _music.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!song.isPlaying && !isActive)
        {
            song.Play();

            isActive = true;
        }
    }

    public void AnimFadeMusic() {
        StartCoroutine(AudioFadeOut());
    }

    private IEnumerator AudioFadeOut()
    {
        while (song.volume > 0.01f) {
            // Volume drops by 1/secondsToFade per second. With 2 seconds, full volume reaches the
            // 0.01 cutoff in about 2 seconds.
            song.volume -= Time.deltaTime / secondsToFade;

            yield return null;
        }

        song.volume = 0;
        song.Stop();
    }
}
