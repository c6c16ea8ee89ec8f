/*
 * Restores the saved mixer volume and slider position when the scene starts; setAudio applies a
 * new level to the mixer's "volume" parameter and writes it to PlayerPrefs at once.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class AudioBar : MonoBehaviour
{
    public AudioMixer audioMixer;

    public Slider volumeSlider;

    void Start()
    {
        // With no saved key, the mixer and slider keep their scene values.
        if(PlayerPrefs.HasKey("savedVolume"))
        {
            setAudio(PlayerPrefs.GetFloat("savedVolume"));
            volumeSlider.value = PlayerPrefs.GetFloat("savedVolume");
        }
    }
    
    public void setAudio(float audioLevel)
    {
        audioMixer.SetFloat("volume", audioLevel);
        PlayerPrefs.SetFloat("savedVolume", audioLevel);
        PlayerPrefs.Save();
    }
}
