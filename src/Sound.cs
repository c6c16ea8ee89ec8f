/*
 * Holds one sound entry set in the inspector; AudioManager copies its clip, volume, pitch, loop
 * and mixer group into the AudioSource it creates and stores in source.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{
    public string name;

    public AudioClip clip;

    public AudioMixerGroup output;

    [Range(0f, 1f)]
    public float volume;

    [Range(.1f, 3f)]
    public float pitch;

    public bool loop;

    [HideInInspector]
    public AudioSource source;
}
