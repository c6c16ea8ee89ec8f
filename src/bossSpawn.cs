/*
 * Runs the boss's arrival. Start opens a portal at a fixed point; after a delay that waits out any
 * pause, the boss is created with zero speed, then after a second delay it is activated and given
 * back its speed. The spawning flag stays true until that moment, and the boss weapon polls it to
 * hold fire. enemiesActive counts up when the boss spawns and down when BossHealth reports its
 * defeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bossSpawn : MonoBehaviour
{
    [SerializeField]
    private GameObject boss;
    private int enemiesActive;
    private float waitToMove;

    private GameObject myCamera;

    private bool spawning;

    // Start is called before the first frame update
    void Start()
    {
        spawning = true;
        myCamera = GameObject.Find("Main Camera");
        waitToMove = 3f;
        enemiesActive = 0;
        StartCoroutine(spawnPortal(1));
    }

    // Update is called once per frame
    void Update()
    {

    }
    
    IEnumerator spawnBoss(float waitTime)
    {
        GameObject bossObject = Instantiate(boss, enemyPoint(), Quaternion.identity);
        // The speed is read before zeroing so it can be restored after the wait.
        float moveSpeed = bossObject.GetComponent<boss_Movement>().getMoveSpeed();
        bossObject.GetComponent<boss_Movement>().setMoveSpeed(0);
        WaitForSeconds wait = new WaitForSeconds(waitTime);
        // The pause check runs only before the timed wait starts, not during it.
        while (myCamera.GetComponent<sharedVariables>().isGamePaused() == true)
        {
            yield return null;
        }
        yield return wait;
        bossObject.SetActive(true);
        bossObject.GetComponent<boss_Movement>().setMoveSpeed(moveSpeed);
        spawning = false;
    }

    IEnumerator spawnPortal(int numberToSpawn)
    {
        #region boss_audio
        FindObjectOfType<AudioManager>().PlaySound("spawn");
        #endregion
        enemiesSpawnIncrease();
        causePortal(enemyPoint());
        WaitForSeconds wait = new WaitForSeconds(2);
        while (myCamera.GetComponent<sharedVariables>().isGamePaused() == true)
        {
            yield return null;
        }
        yield return wait;
        // waitToMove is read before the decrement, so the first boss waits 3 seconds; later calls
        // would get 2.8, 2.6 and so on.
        StartCoroutine(spawnBoss(waitToMove));
        waitToMove -= .2f;
    }

    private Vector3 enemyPoint()
    {
        return new Vector3(0, 2.25f, 0);
    }

    public int getEnemies()
    {
        return enemiesActive;
    }

    public void enemyIsDefeated()
    {
        enemiesActive--;
    }

    private void enemiesSpawnIncrease()
    {
        enemiesActive++;
    }

    public void causePortal(Vector3 portalArea)
    {
        // Clones a scene object named portal, so an active one must exist for GameObject.Find to
        // return it.
        GameObject thePortal = Instantiate(GameObject.Find("portal"), portalArea, Quaternion.identity);
        StartCoroutine(removeObject(thePortal));
    }

    IEnumerator removeObject(GameObject objectToRemove)
    {
        while (myCamera.GetComponent<sharedVariables>().isGamePaused() == true)
        {
            yield return null;
        }
        // The portal lasts five seconds after any pause ends.
        WaitForSeconds wait = new WaitForSeconds(5);
        yield return wait;
        Destroy(objectToRemove);
    }

    public bool areEnemiesSpawning()
    {
        return spawning;
    }
}
