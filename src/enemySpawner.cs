using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// Description: Controls the spawning of enemies depending on what scene is active

public class enemySpawner : MonoBehaviour
{
    [SerializeField] private List<GameObject> kindsOfEnemies = new List<GameObject>(); // How many different kind of enemies are there
    [SerializeField] private List<int> howManyEach = new List<int>();                  // How many of the same enemy
    [SerializeField] private float distanceRow1;
    [SerializeField] private float distanceRow2;
    private int enemiesActive;
    private float posX;
    private float posY;
    private float maxX;
    private float waitToMove;
    private float waitToRemove;
    private bool spawning;
    public int wave;

    private GameObject myCamera;

    // Start is called before the first frame update
    void Start()
    {
        spawning = true;
        posX = -9.0f;   // x will always start at -9
        posY = 3.0f; // y = 3 is the 1st row
        maxX = 9.0f; // x will always stop at 9
        enemiesActive = 0;
        
        wave = 1;

        myCamera = GameObject.Find("Main Camera");

        // x ends up as the sum of howManyEach, so every entry of howManyEach needs a matching
        // entry in kindsOfEnemies. For example, counts 4 and 6 give x = 10, waitToRemove = 6 and
        // waitToMove = 5.
        int x = 0;

        // Check what scene is active
        if (SceneManager.GetActiveScene().buildIndex == 2 || SceneManager.GetActiveScene().buildIndex == 3)
        {
            for (int i = 0; i < kindsOfEnemies.Count; i++)
            {
                for (int j = 0; j < howManyEach[i]; j++)
                {
                    x++;
                }
            }

            // Portals are removed 3 x 0.2 s per enemy after spawning and enemies start moving at 2
            // x 0.2 s per enemy plus 1 s, so each sits still until the whole row has appeared.
            waitToRemove = x * 0.2f * 3;
            waitToMove = x * 0.2f * 2 + 1.0f;
            StartCoroutine(spawnEnemiesNormal());
        }
        else if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            waitToMove = 4.0f;
            waitToRemove = 4.0f;
            // The first quarantine wave uses fixed 4 s waits instead of the per-enemy formula used
            // by later waves.
            StartCoroutine(spawnPortal(5)); // Start with 5 enemies
        }
    }

    // Update is called once per frame
    void Update()
    {
        // All enemies are defeated and you're in quarantine wave menu, spawn a new wave
        if (SceneManager.GetActiveScene().buildIndex == 5 && enemiesActive == 0)
        {
            // Generate a random amount of enemies for the new wave
            int x = Random.Range(10, 19);
            waitToRemove = x * 0.2f * 3;
            waitToMove = x * 0.2f * 2 + 1.0f;
            // Update only runs this branch while enemiesActive is 0, and spawnPortal raises
            // enemiesActive during its first frame, so one wave is started per cleared field.
            wave++;
            spawning = true;

            // The grid is reset before the portals are placed, so the new wave starts again from
            // the top-left point.
            resetEnemyPoint();
            StartCoroutine(spawnPortal(x));
        }
    }

    // Spawns an enemy and keeps it still until the wait time is over
    IEnumerator spawnEnemies(float waitTime, int whichEnemy)
    {
        // The prefab must carry enemyMovement_yellow, because its speed is read, zeroed while
        // waiting and restored afterwards.
        GameObject newEnemy = Instantiate(kindsOfEnemies[whichEnemy], newEnemyPoint(), Quaternion.identity);
        float moveSpeed = newEnemy.GetComponent<enemyMovement_yellow>().getSpeed();
        newEnemy.GetComponent<enemyMovement_yellow>().setSpeed(0.0f);
        newEnemy.SetActive(true);

        yield return new WaitForSeconds(waitTime);

        // The enemy may have been destroyed during the wait, and a destroyed Unity object compares
        // equal to null.
        if (newEnemy != null)
        {
            newEnemy.GetComponent<enemyMovement_yellow>().setSpeed(moveSpeed);
            setDifficulty(newEnemy);
        }

        spawning = false;
    }

    IEnumerator spawnEnemiesNormal()
    {
        int enemyKinds = kindsOfEnemies.Count;

        for (int type = 0; type < enemyKinds; type++)
        {
            int enemyNumbers = howManyEach[type];
            for (int y = 0; y < enemyNumbers; y++)
            {
                FindObjectOfType<AudioManager>().PlaySound("spawn");

                // In levels the argument is used as the enemy type and is ignored for the count,
                // so spawnPortal places one portal per call.
                StartCoroutine(spawnPortal(type));

                while (myCamera.GetComponent<sharedVariables>().isGamePaused())
                {
                    yield return null;
                }

                // Add a 0.2 second delay before spawning next enemy/portal
                yield return new WaitForSeconds(0.2f);
            }
        }

        // Calculate nee position for enemies to spawn after the portals are all done spawning
        resetEnemyPoint();

        // After all portals are done spawning, then spawn the enemies
        for (int type = 0; type < enemyKinds; type++)
        {
            int enemyNumbers = howManyEach[type];
            for (int y = 0; y < enemyNumbers; y++)
            {
                // Earlier waves take longer to wait, however because we are waiting 0.2 to spawn 1, we have to decrease 0.2 each time
                waitToMove = waitToMove - 0.2f;
                StartCoroutine(spawnEnemies(waitToMove, type));

                yield return new WaitForSeconds(0.2f);
            }
        }

        spawning = false;
    }

    IEnumerator spawnPortal(int numberToSpawn)
    {
        // Normal spawning of enemies
        if (SceneManager.GetActiveScene().buildIndex == 2 || SceneManager.GetActiveScene().buildIndex == 3)
        {
            enemiesSpawnIncrease();
            causePortal(newEnemyPoint());
        }
        else if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            for (int i = 0; i < numberToSpawn; i++)
            {
                enemiesSpawnIncrease();

                causePortal(newEnemyPoint());
                FindObjectOfType<AudioManager>().PlaySound("spawn");

                while (myCamera.GetComponent<sharedVariables>().isGamePaused())
                {
                    yield return null;
                }

                // Add 0.2 seconds before the portal can spawn again
                yield return new WaitForSeconds(0.2f);
            }

            resetEnemyPoint();

            for (int i = 0; i < numberToSpawn; i++)
            {
                // Random.Range(1, 7) - 1 gives 0 to 5, so kindsOfEnemies needs at least six
                // entries in quarantine mode.
                int type = Random.Range(1, 7) - 1;
                StartCoroutine(spawnEnemies(waitToMove, type));

                // Earlier waves take longer to wait, however because we are waiting 0.2 to spawn 1, we have to decrease 0.2 each time
                waitToMove = waitToMove - 0.2f;

                // Add a 0.2 second delay before spawning the next enemy
                yield return new WaitForSeconds(0.2f);
            }

            spawning = false;
        }
    }

    private void setDifficulty(GameObject newEnemy)
    {
        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            myCamera.GetComponent<enemyDifficulty>().setEnemyDifficultyMed(newEnemy);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 5 && wave > 2 && wave < 5)
        {
            myCamera.GetComponent<enemyDifficulty>().setEnemyDifficultyMed(newEnemy);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 5 && wave > 4 && wave < 8)
        {
            myCamera.GetComponent<enemyDifficulty>().setEnemyDifficultyHard(newEnemy);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 5 && wave >= 8)
        {
            int newWave = wave - 7;
            myCamera.GetComponent<enemyDifficulty>().setEnemyDifficultyHard(newEnemy);
            myCamera.GetComponent<enemyDifficulty>().setEnemyDifficultyHarder(newEnemy, newWave);
        }
    }

    public void causePortal(Vector3 portalArea)
    {
        // A scene object named "portal" is cloned, so it has to exist in every spawning scene.
        GameObject obj = Instantiate(GameObject.Find("portal"), portalArea, Quaternion.identity);
        
        StartCoroutine(removeObject(obj, waitToRemove));

        // 0.2 second decrease in time to remove = earlier levels will have portal disappear sooner
        waitToRemove = waitToRemove - 0.2f;
    }

    IEnumerator removeObject(GameObject objectToRemove, float waitTime)
    {
        // The timer starts only once the game is unpaused. A pause that begins later does not
        // stretch it, since WaitForSeconds uses scaled time.
        while (myCamera.GetComponent<sharedVariables>().isGamePaused())
        {
            yield return null;
        }

        yield return new WaitForSeconds(waitTime);
        Destroy(objectToRemove);
    }

    // Returns the next spawn position, moving to the next row when the current row is full
    private Vector3 newEnemyPoint()
    {
        // Later rows restart at -8, not -9, which shifts them by one unit. The row ends at the
        // first point at or past maxX.
        if (posX >= maxX)
        {
            posX = -8.0f;
            posY = posY - 1.0f; // go to next row
        }

        // z = 1 places spawns behind objects at z = 0.
        Vector3 enemyArea = new Vector3(posX, posY, 1f);

        // Increment the next X value

        if (posY == 3.0f)
        {
            posX = posX + this.distanceRow1;
            return enemyArea;
        }
        else if (posY == 2.0f)
        {
            posX = posX + this.distanceRow2;
        }

        return enemyArea;
    }

    // Returns a vector that is already lined up with where the spawner is
    private Vector3 enemyPoint()
    {
        Vector3 enemyArea = new Vector3(posX, posY, 0f);

        return enemyArea;
    }

    // When a new wave is about to come, we need to reset the position of where the enemies will spawn
    private void resetEnemyPoint()
    {
        posX = -9.0f;
        posY = 3.0f;
        maxX = 9.0f;
    }

    public int getEnemies()
    {
        return enemiesActive;
    }

    // When you defeat an enemy, decrease amount attached to Enemy_Hitbox, that way there isn't multiple defeats for 1 enemy
    public void enemyIsDefeated()
    {
        enemiesActive--;
    }

    private void enemiesSpawnIncrease()
    {
        enemiesActive++;
    }

    public bool areEnemiesSpawning()
    {
        return spawning;
    }
}
