// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
// Audio as data: what plays and for how long; nothing is heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        float playingUntil = -1f;

        public void Play()
        {
            if (clip == null) return;
            playingUntil = loop ? float.PositiveInfinity : Time.unscaledTime + clip.length;
        }
        public void Stop() { playingUntil = -1f; }
        public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1f); }
        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            if (oneShot == null) return;
            playingUntil = System.Math.Max(playingUntil, Time.unscaledTime + oneShot.length);
        }
        public bool isPlaying { get { return enabled && gameObject.activeInHierarchy && Time.unscaledTime < playingUntil; } }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { parameters[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return parameters.TryGetValue(name, out value); }
    }
}
