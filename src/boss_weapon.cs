/*
 * Fires the boss's shots once the spawner reports the boss is in place. Each frame it counts down
 * a frame delay, then rolls for a shot and picks one of four plain patterns or three timed special
 * bursts run as coroutines. semaLock blocks new shots while a burst runs. After a burst ends,
 * coolDown turns the next few special picks into single middle shots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class boss_weapon : MonoBehaviour
{
    [SerializeField]
    private Transform firepoint_left;
    [SerializeField]
    private Transform firepoint_right;
    [SerializeField]
    private Transform firepoint_middle;
    [SerializeField]
    private GameObject shot;
    [SerializeField]
    private int shootFrequency;

    private GameObject myCamera;
    private GameObject myBoss;

    private float justFired;
    private int randomShotSelector;
    private int randomShot;
    private bool semaLock; //locks calling another special if one already activated
    private int coolDown; //small delay allowing error specials to clear themselves

    private bool spawning;

    // Start is called before the first frame update
    void Start()
    {
        #region boss_audio
        FindObjectOfType<AudioManager>().PlaySound("boss_cry");
        #endregion
        myCamera = GameObject.Find("Main Camera");
        // Finds the boss by the name Instantiate gives the clone, so the prefab has to be named
        // alien_boss.
        myBoss = GameObject.Find("alien_boss(Clone)");
        spawning = true;
        // justFired counts frames, not seconds, so the first shot comes at least 60 frames after
        // spawning ends.
        justFired = 60;
        semaLock = false;
        coolDown = 0;
    }

    // Update is called once per frame
    void Update()
    {
        spawning = myCamera.GetComponent<bossSpawn>().areEnemiesSpawning();
        if (spawning == false)
        {
            sharedVariables myVars = GameObject.Find("Main Camera").GetComponent<sharedVariables>();
            // randomShot is 0 with a chance of 1 in shootFrequency each frame; a value of 10 gives
            // about one frame in ten.
            randomShot = Random.Range(0, shootFrequency);
            if (justFired <= 0 && semaLock == false)
            {
                // setShots is called only once the roll hits 0, because && skips its right side
                // when the left is false.
                if (randomShot < 1 && myVars.setShots(1) == true)
                {
                    // Values 0 to 6 are equally likely, so each special is picked one time in
                    // seven.
                    randomShotSelector = Random.Range(0, 7);
                    if (randomShotSelector == 0)
                    {
                        Shoot_left();
                    }
                    else if (randomShotSelector == 1)
                    {
                        Shoot_right();
                    }
                    else if (randomShotSelector == 2)
                    {
                        Shoot_middle();
                    }
                    else if (randomShotSelector == 3)
                    {
                        Shoot_all();
                    }
                    else if (randomShotSelector == 4)
                    {
                        // While coolDown is above zero, a special pick becomes a middle shot and
                        // lowers coolDown by one.
                        if (coolDown == 0)
                        {
                            semaLock = true;
                            StartCoroutine(Shoot_special1());
                        }
                        else
                        {
                            coolDown--;
                            Shoot_middle();
                        }
                    }
                    else if (randomShotSelector == 5)
                    {
                        if (coolDown == 0)
                        {
                            semaLock = true;
                            StartCoroutine(Shoot_special2());
                        }
                        else
                        {
                            coolDown--;
                            Shoot_middle();
                        }
                    }
                    else if (randomShotSelector == 6)
                    {
                        if (coolDown == 0)
                        {
                            semaLock = true;
                            // Freezes the boss for the burst. Shoot_special3 calls the toggle
                            // again at its end, so the two calls must stay paired.
                            myBoss.GetComponent<boss_Movement>().noMovement();
                            StartCoroutine(Shoot_special3());
                        }
                        else
                        {
                            coolDown--;
                            Shoot_middle();
                        }
                    }
                    // The next delay is 60 to 119 frames, set after every shot, including the
                    // start of a special.
                    justFired = Random.Range(60, 120);
                }
            }
            else
            {
                // This branch also runs while a special holds semaLock, so justFired keeps falling
                // below zero. The next roll can then happen as soon as the lock clears.
                justFired--;
            }
        }
    }

    private void Shoot_all()
    {
        FindObjectOfType<AudioManager>().PlaySound("shoot");
        Instantiate(shot, firepoint_left.position, firepoint_left.rotation);
        Instantiate(shot, firepoint_middle.position, firepoint_middle.rotation);
        Instantiate(shot, firepoint_right.position, firepoint_right.rotation);
    }

    private void Shoot_left()
    {
        FindObjectOfType<AudioManager>().PlaySound("shoot");
        Instantiate(shot, firepoint_left.position, firepoint_left.rotation);
    }

    private void Shoot_right()
    {
        FindObjectOfType<AudioManager>().PlaySound("shoot");
        Instantiate(shot, firepoint_right.position, firepoint_right.rotation);
    }

    private void Shoot_middle()
    {
        FindObjectOfType<AudioManager>().PlaySound("shoot");
        Instantiate(shot, firepoint_middle.position, firepoint_middle.rotation);
    }

    IEnumerator Shoot_special1()
    {
        FindObjectOfType<AudioManager>().PlaySound("boss_cry");
        // 42 middle shots 0.3 s apart take about 12.6 s; realtime waits ignore Time.timeScale.
        for (int i = 0; i < 42; i++)
        {
            FindObjectOfType<AudioManager>().PlaySound("shoot");
            Instantiate(shot, firepoint_middle.position, firepoint_middle.rotation);
            yield return new WaitForSecondsRealtime(.3f);
        }
        // The lock is cleared and coolDown set to 1 to 4 only after the loop, so no other shot
        // starts mid-burst.
        semaLock = false;
        coolDown = Random.Range(1, 5);
    }

    IEnumerator Shoot_special2()
    {
        FindObjectOfType<AudioManager>().PlaySound("boss_cry");
        // Five paired left and right volleys, 0.5 s apart, over about 2.5 s.
        for (int i = 0; i < 5; i++)
        {
            FindObjectOfType<AudioManager>().PlaySound("shoot");
            Instantiate(shot, firepoint_right.position, firepoint_right.rotation);
            Instantiate(shot, firepoint_left.position, firepoint_left.rotation);
            yield return new WaitForSecondsRealtime(.5f);
        }
        semaLock = false;
        coolDown = Random.Range(1, 5);
    }

    IEnumerator Shoot_special3()
    {
        FindObjectOfType<AudioManager>().PlaySound("boss_cry");
        // Ten rounds of left, middle and right shots, each 0.2 s apart, give 30 shots over about 6
        // s, with one shoot sound per round.
        for (int i = 0; i < 10; i++)
        {
            FindObjectOfType<AudioManager>().PlaySound("shoot");
            yield return new WaitForSecondsRealtime(.2f);
            Instantiate(shot, firepoint_left.position, firepoint_left.rotation);
            yield return new WaitForSecondsRealtime(.2f);
            Instantiate(shot, firepoint_middle.position, firepoint_middle.rotation);
            yield return new WaitForSecondsRealtime(.2f);
            Instantiate(shot, firepoint_right.position, firepoint_right.rotation);
        }
        semaLock = false;
        // This second toggle undoes the freeze set before this coroutine started.
        myBoss.GetComponent<boss_Movement>().noMovement();
        coolDown = Random.Range(1, 5);
    }
}
