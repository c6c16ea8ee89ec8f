using UnityEngine;
using UnityEngine.SceneManagement;

// Description: Keeps the continue/quit menu for after a mission is lost

public class loseMenu : MonoBehaviour
{

    private int menu_position;
    [SerializeField] private GameObject alien;

    // Start is called before the first frame update
    void Start()
    {
        menu_position = 1;

        FindObjectOfType<AudioManager>().PlaySound("game_over");
    }

    // Update is called once per frame
    void Update()
    {
        // Menu positioning (up and down)
        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {
            // There are only two positions, so the value stays between 1 and 2.
            if (menu_position <= 1)
            {
                menu_position++;
            }
        }

        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
        {
            if (menu_position > 1)
            {
                menu_position--;
            }
        }

        // Move alien along according to menu position
        if (menu_position == 1)
        {
            alien.transform.localPosition = new Vector3(-4.0f, 0.0f, -1.0f);
        }
        else if (menu_position == 2)
        {
            alien.transform.localPosition = new Vector3(-5.5f, -3.0f, -1.0f);
        }

        // When pressing confirm, certain actions will be completed depending on what menu you're on
        if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Submit"))
        {
            if (menu_position == 1)
            {
                goToPrevious();
            }

            if (menu_position == 2)
            {
                returnToMenu();
            }
        }
    }

    // 2 options: Go Back (menu 1):
    //            The previous scene will be re-loaded

    public void goToPrevious()
    {
        // previousScene is set outside this file. Its Start value of 0 leads back to the main
        // menu.
        int sceneSelected = indestructable.instance.previousScene;
        loadScene(sceneSelected);
    }

    //            Menu (menu 2)
    //            Goes back to the first scene (main menu)
    public void returnToMenu()
    {
        // timeScale is reset in case the game was left paused, since it carries across scene
        // loads.
        Time.timeScale = 1f;
        loadScene(0);
    }

    // Common procedure in all scripts
    public void loadScene(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
}
