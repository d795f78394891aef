// Stand-in for the Unity engine: audio state with no output device, not the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool ignoreListenerPause;
        public bool ignoreListenerVolume;
        public bool isPlaying { get; private set; }
        /// <summary>The last clip given to PlayOneShot.</summary>
        public AudioClip lastOneShot { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastOneShot = clip;
        }

        /// <summary>Plays the clip from a new object named "One shot audio" at the position.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioLowPassFilter : Behaviour
    {
        public float cutoffFrequency = 5000f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
