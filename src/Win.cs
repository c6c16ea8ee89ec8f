/*
 * When this scene starts, stops every managed sound and plays the win track.
 */
using UnityEngine;

public class Win : MonoBehaviour
{
    void Start()
    {
        FindObjectOfType<AudioManager>().StopSounds();
        FindObjectOfType<AudioManager>().PlaySound("win");
    }
}
