/*
 * Runs the keyboard menus of the title screen (build index 0) and the level-select screen (build
 * index 1), moving an alien marker beside the chosen entry and acting on confirm. Each frame it
 * checks whether the main_menu panel is active to pick one of two option sets: the main panel's
 * three entries, or the help_menu panel. On index 0 that panel takes only confirm and volume
 * input; on index 1 it is a four-entry mission list. Scene loads go through the SceneManagement
 * component on the object named SceneManager, found once in Start, so that object must exist in
 * both scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Description: Keeps the main menu

public class menu : MonoBehaviour
{

    /// <summary>
    /// The selected entry, counted from 1. It stays within 1 to 3 on the main panel and within 1 to
    /// 4 on the index-1 mission list. It is not reset when panels switch, except by the fourth
    /// entry of that list.
    /// </summary>
    private int menu_position;
    [SerializeField] private GameObject alien;
    [SerializeField] private GameObject main_menu;
    [SerializeField] private GameObject help_menu;
    public Slider volumeSlider;
    /// <summary>
    /// Static, so it is one value shared by every instance. Update rewrites it each frame from
    /// main_menu.activeSelf, so the assignments made beside SetActive calls only hold until the
    /// next frame recomputes it.
    /// </summary>
    public static bool inMainMenu;

    private GameObject hud;

    private GameObject myScenes;

    // Start is called before the first frame update
    void Start()
    {

        inMainMenu = true;
        // Each start of this menu clears the stored score and writes it to disk at once instead of
        // waiting for the application to exit.
        PlayerPrefs.SetInt("savedScore", 0);
        PlayerPrefs.Save();
        menu_position = 1;
        this.hud = GameObject.Find("HUD");
        myScenes = GameObject.Find("SceneManager");
    }

    // Update is called once per frame
    void Update()
    {
        // Main menu
        if (SceneManager.GetActiveScene().buildIndex == 0 || SceneManager.GetActiveScene().buildIndex == 1)
        {

            // The branch for this frame is picked here, before any input is read. A confirm that
            // switches panels is therefore not handled again by the other branch, since
            // GetButtonDown is true for one frame only.
            if (main_menu.activeSelf == false)
            {
                inMainMenu = false;

            } else
            {
                inMainMenu = true;
            }

            if (inMainMenu)
            {
                help_menu.SetActive(false);

                // Menu navagation
                if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
                {
                    // Bounds of 1 to 3: down at 3 fails 3 <= 2 and stays at 3, and up at 1 fails 1
                    // >= 2 and stays at 1.
                    if (menu_position <= 2)
                    {
                        menu_position++;
                    }
                }

                if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
                {
                    if (menu_position >= 2)
                    {
                        menu_position--;
                    }
                }

                // Menu positions (indexes) change depending on if its the start menu or a level select
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    // The two scenes lay out their main entries differently, so the marker
                    // coordinates depend on the build index.
                    if (menu_position == 1)
                    {
                        alien.transform.localPosition = new Vector3(-2.0f, 1.0f, -1.0f);
                    }
                    else if (menu_position == 2)
                    {
                        alien.transform.localPosition = new Vector3(-2.0f, -1.0f, -1.0f);
                    }
                    else if (menu_position == 3)
                    {
                        alien.transform.localPosition = new Vector3(-2.0f, -3.0f, -1.0f);
                    }

                } else
                {
                    if (menu_position == 1)
                    {
                        alien.transform.localPosition = new Vector3(-3.0f, 1.0f, -1.0f);
                    }
                    else if (menu_position == 2)
                    {
                        alien.transform.localPosition = new Vector3(-4.0f, -1.0f, -1.0f);
                    }
                    else if (menu_position == 3)
                    {
                        alien.transform.localPosition = new Vector3(-3.0f, -3.0f, -1.0f);
                    }

                }

                // Confirm while on a menu position
                if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Submit"))
                {
                    // Start menu
                    if (SceneManager.GetActiveScene().buildIndex == 0)
                    {
                        if (menu_position == 1)
                        {
                            myScenes.GetComponent<SceneManagement>().loadScene(1);
                        }

                        if (menu_position == 2)
                        {
                            // menu_position stays at 2 here; the index-0 help panel does not read
                            // it, and it carries back when that panel is closed.
                            main_menu.SetActive(false);
                            help_menu.SetActive(true);
                            inMainMenu = false;
                        }
                        else if (menu_position == 3)
                        {
                            QuitGame();
                        }
                    }
                    // Scene selection menu
                    else
                    {
                        if (menu_position == 1)
                        {
                            // On the level-select screen the first entry opens the help_menu
                            // panel, which the else branch below treats as a mission list with its
                            // own 1 to 4 range.
                            main_menu.SetActive(false);
                            help_menu.SetActive(true);
                            inMainMenu = false;
                        }

                        if (menu_position == 2)
                        {
                            // Index 5 is the wave mode that enemySpawner and hud handle with
                            // separate branches.
                            myScenes.GetComponent<SceneManagement>().loadScene(5);
                        }
                        else if (menu_position == 3)
                        {
                            myScenes.GetComponent<SceneManagement>().returnToMenu();
                        }
                    }


                }
            }
            // If the game is in the main menu already but not on one of the menu positions:
            else
            {
                // Confirm pressed
                if(SceneManager.GetActiveScene().buildIndex == 0)
                {
                    if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Submit"))
                    {
                        // Any confirm on the index-0 help panel returns to the main panel with the
                        // previous entry still selected.
                        main_menu.SetActive(true);
                        help_menu.SetActive(false);
                        inMainMenu = true;
                    }

                    // Volume settings
                    volumeSlider.value = volumeSlider.value + Input.GetAxis("Horizontal");
                }
                else if(SceneManager.GetActiveScene().buildIndex == 1)
                {
                    // Menu navagation for level select screen
                    if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
                    {
                        // Range 1 to 4: down at 4 fails 4 <= 3, and up at 1 fails 1 > 1.
                        if (menu_position <= 3)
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
                        alien.transform.localPosition = new Vector3(-3.0f, 2.0f, -1.0f);
                    }
                    else if (menu_position == 2)
                    {
                        alien.transform.localPosition = new Vector3(-3.0f, 0.0f, -1.0f);
                    }
                    else if (menu_position == 3)
                    {
                        alien.transform.localPosition = new Vector3(-3.0f, -2.0f, -1.0f);
                    }
                    else if (menu_position == 4)
                    {
                        alien.transform.localPosition = new Vector3(-2.0f, -4.0f, -1.0f);
                    }
                    
                    // When pressing confirm, certain actions will be completed depending on what menu you're on
                    if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Submit"))
                    {
                        // Go to scene 2-4 depending what choice in the select screen you choose
                        if (menu_position == 1)
                        {
                            // Entries 1 to 3 map to build indices 2, 3 and 4; at index 4 hud reads
                            // the enemy count from bossSpawn instead of enemySpawner.
                            myScenes.GetComponent<SceneManagement>().loadScene(2);
                        } else if (menu_position == 2)
                        {
                            myScenes.GetComponent<SceneManagement>().loadScene(3);
                        } else if (menu_position == 3)
                        {
                            myScenes.GetComponent<SceneManagement>().loadScene(4);
                        } else if (menu_position == 4)
                        {
                            main_menu.SetActive(true);
                            help_menu.SetActive(false);
                            inMainMenu = true;
                            // Resets the selection so the main panel starts on its first entry
                            // rather than 4, which that panel's range and marker positions do not
                            // include.
                            menu_position = 1;
                        }
                    }

                }

            }

        }
    }

    public void QuitGame()
    {
        // Application.Quit has no effect in the Unity editor, so this log line is the only sign
        // there that the entry was chosen.
        Debug.Log("Game Quit");
        Application.Quit();
    }
}
