using UnityEngine;
using UnityEngine.Audio;
using System;

/// <summary>
/// Keeps one audio manager across scenes; each Sound gets its own AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    public static AudioManager instance;

	void Awake ()
    {
        // A second copy from a reloaded scene destroys itself, so only the first instance keeps
        // playing.
        if(instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);

        foreach(Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;

            s.source.outputAudioMixerGroup = s.output;
        }
    }

    void Start()
    {
        PlaySound("menu");
    }

    /// <summary>
    /// An unknown name plays nothing rather than failing.
    /// </summary>
    public void PlaySound(string name)
    {
        //1. Find the sound in sounds with the name provided

        Sound s = Array.Find(sounds, sound => sound.name == name);

        //2. If it's null, then return
        if(s == null)
        {
            return;
        }    

        //3. Otherwise, get the source that is playing the sound and play it.
        s.source.Play();
    }

    /// <summary>
    /// Stops every source, so callers use this before starting a new track.
    /// </summary>
    public void StopSounds()
    {
        //1. For each sound 
        foreach(Sound s in sounds)
        {
            //2. Get its source and stop the sound from playing.
            s.source.Stop();
        }
    }
}
