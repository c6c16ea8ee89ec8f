using UnityEngine;
using UnityEngine.UI;

// Description: Keeps the pause menu

public class pauseMenu : MonoBehaviour
{

    private int menu_position;
    [SerializeField] private GameObject alien;
    [SerializeField] private GameObject pause_menu;
    private bool pauseActive;

    private GameObject myScenes;

    // Start is called before the first frame update
    void Start()
    {
        menu_position = 1;
        pauseActive = false;
        myScenes = GameObject.Find("SceneManager");
        pause_menu.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        // Pausing is blocked while a scene is loading, so the win and lose screens cannot be
        // paused.
        if (Input.GetKeyDown(KeyCode.Escape) && !myScenes.GetComponent<SceneManagement>().getLoading())
        {
            if (pauseActive == false)
            {
                // timeScale 0 stops physics and scaled waits, but Update still runs, which lets
                // the menu read input.
                Time.timeScale = 0.0f;
                pause_menu.SetActive(true);
                pauseActive = true;
            }
            else
            {
                Time.timeScale = 1.0f;
                pause_menu.SetActive(false);
                pauseActive = false;
            }
        }

        if (pauseActive)
        {
            // Menu positioning (up and down)
            if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
            {
                // Two positions, bounded to 1 to 2.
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
                alien.transform.localPosition = new Vector3(-5.5f, -2.0f, -1.0f);
            }

            // When pressing confirm, certain actions will be completed depending on what menu you're on
            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Submit"))
            {
                if (menu_position == 1)
                {
                    Resume();
                }

                if (menu_position == 2)
                {
                    // Going back to the menu is left to SceneManagement.returnToMenu, which has to
                    // restore timeScale.
                    myScenes.GetComponent<SceneManagement>().returnToMenu();
                }
            }
        }
    }

    // 2 options: Resume (menu 1):
    //            Game is unpaused
    public void Resume()
    {
        Time.timeScale = 1.0f;
        pause_menu.SetActive(false);
        pauseActive = false;
    }

    //            Menu (menu 2)
    //            Returns to the main menu
}
