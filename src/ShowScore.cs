using UnityEngine;
using TMPro;

public class ShowScore : MonoBehaviour
{
    public TextMeshPro scoreText;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Shows 0 when no best score has been saved yet.
        if(PlayerPrefs.HasKey("savedHighScore"))
        {
            scoreText.text = "Best Score: " + PlayerPrefs.GetInt("savedHighScore");
        }
        else
        {
            scoreText.text = "Best Score: " + 0;
        }
    }
}
