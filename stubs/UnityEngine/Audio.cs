// Stand-in for the Unity engine, not the engine itself: it plays no sound. The console is the speaker: Play
// prints the clip's name, and Stop prints one for a looping clip that plays. A clip that doesn't loop ends at once.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume;
        public float pitch;
        public bool loop;
        public AudioMixerGroup outputAudioMixerGroup;
        bool playing;

        public void Play()
        {
            Console.WriteLine("sound: " + clip.name);
            playing = loop;
        }

        public void Stop()
        {
            if (playing)
            {
                Console.WriteLine("stop: " + clip.name);
            }
            playing = false;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    /// <summary>
    /// Keeps the values of its parameters.
    /// </summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
