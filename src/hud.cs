using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

// Description: Main controller for the heads up display and the player. It controls:
//              - Amount of stations
//              - Enemy amount
//              - Health for the player
//              - What user interface will show
//              - Display the ammo, score and any other texts needed

public class hud : MonoBehaviour
{
    [SerializeField] private GameObject player;
    [SerializeField] private GameObject[] space_stations = new GameObject[5];
    [SerializeField] private GameObject[] lives = new GameObject[3];
    [SerializeField] private GameObject loseScreen;
    [SerializeField] private GameObject winScreen;
    [SerializeField] private GameObject pause_menu;

    private int total_stations;
    private int enemiesDown;

    private GameObject myCamera;
    private GameObject myScenes;

    public TextMeshPro ammoText;
    public TextMeshPro waveText;
    public TextMeshPro scoreText;

    private int enemiesSpawned; // enemySpawned is only used with normal campaign missions, not wave

    // Start is called before the first frame update
    void Start()
    {
        // total_stations only goes down through decreaseStations, and reaching 0 loses the
        // mission.
        this.total_stations = space_stations.Length; // total_stations = 5, each player should replace one station
        this.enemiesDown = 0;

        myCamera = GameObject.Find("Main Camera");
        pause_menu.SetActive(false);

        myScenes = GameObject.Find("SceneManager");
    }

    // Update is called once per frame
    void Update()
    {
        // SCORE text
        scoreText.text = "Score: " + myCamera.GetComponent<sharedVariables>().getScore();

        //AMMO text
        ammoText.text = "Ammo: " + myCamera.GetComponent<sharedVariables>().getAmmo();

        // If there is a player, make sure there is still 3 or 2 lives, if not destroy ship, otherwise there is not one and default loser screen is called.
        if(player != null)
        {
            int playerLives = player.GetComponent<playerHealth>().getHealth();

            // Icons are destroyed by index; destroying an object that is already gone is harmless,
            // so this is repeated every frame.
            if(playerLives == 2)
            {
                Destroy(lives[2]);
            }
            else if(playerLives == 1)
            {
                Destroy(lives[2]);
                Destroy(lives[1]);
            }
        }
        else
        {
            Destroy(lives[2]);
            Destroy(lives[1]);
            Destroy(lives[0]);
            loseScreen.SetActive(true);

            // Setting loading stops pausing and makes bullets skip off-screen cleanup.
            myScenes.GetComponent<SceneManagement>().setLoading(true);
        }
        
        // If there are no stations left default loser screen is called
        if (total_stations == 0)
        {
            loseScreen.SetActive(true);
            myScenes.GetComponent<SceneManagement>().setLoading(true);

            if(player != null)
            {
                player.GetComponent<playerHealth>().destroyPlayer();
            }
        }

        // This if statement is for the wave "Quarantine" mode, gets what wave we are on from the enemySpawner script and hands it into the text
        if(SceneManager.GetActiveScene().buildIndex == 5)
        {
            waveText.text = "Enemy wave: " + myCamera.GetComponent<enemySpawner>().wave;
        }

        // enemies spawned is where we count how many enemies are in the game and when there are none, the screen winner is called
        if(SceneManager.GetActiveScene().buildIndex != 4)
        {
            // Scene 4 counts enemies with bossSpawn, all other scenes with enemySpawner, and the
            // camera must carry the matching component.
            enemiesSpawned = myCamera.GetComponent<enemySpawner>().getEnemies();
        }
        else
        {
            enemiesSpawned = myCamera.GetComponent<bossSpawn>().getEnemies();
        }
        
        if(enemiesSpawned == 0)
        {
            // Level 1 = index 2, 2 = 3, final boss = 4,  Quaranti = 5 ; There is no winner when you're in Quarantine mode
            if(SceneManager.GetActiveScene().buildIndex >= 2 && SceneManager.GetActiveScene().buildIndex < 5)
            {
                winScreen.SetActive(true);
                myScenes.GetComponent<SceneManagement>().setLoading(true);
            }
        }
    }

    public void decreaseStations()
    {
        this.total_stations = total_stations - 1;
    }

    // Is called by various scripts wherever an enemy is destroyed by player fire
    public void enemiesDefeated()
    {
        this.enemiesDown++;
        Debug.Log(enemiesDown);
    }
}
