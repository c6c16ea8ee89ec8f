/*
 * When this scene starts, stops every managed sound and plays the game-over track.
 */
using UnityEngine;

public class Lose : MonoBehaviour
{
    void Start()
    {
        FindObjectOfType<AudioManager>().StopSounds();
        FindObjectOfType<AudioManager>().PlaySound("game_over");
    }
}
