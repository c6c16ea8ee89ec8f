/*
 * Sets an enemy's health, move speed, shot frequency, shot speed and damage from its instantiated
 * name, in a medium or a hard tier. It then pushes those values into the enemy's enemy_weapon,
 * enemyShip and enemyMovement_yellow components. The values stay in fields between calls, and
 * setEnemyDifficultyHarder adds to whatever the previous call left there, only for alien_4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemyDifficulty : MonoBehaviour
{
    private float bullet_freq;
    private float bullet_speed;
    private int health;
    private float move_speed;
    private int damage;
    // Start is called before the first frame update
    void Start()
    {
        damage = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void setEnemyDifficultyMed(GameObject enemyToSet)
    {
        Debug.Log(enemyToSet.name);
        // Reset first so only alien_5 gets damage 2; without this, a 2 from an earlier alien_5
        // call would carry over to the next alien.
        damage = 1;
        // Names carry the "(Clone)" suffix Instantiate adds, so a renamed or uncloned object
        // matches no branch.
        if (enemyToSet.name == "alien_1(Clone)")
        {
            health = 15;
            move_speed = 1f;

            bullet_freq = 1f;
            bullet_speed = 1.25f;
        }
        else if (enemyToSet.name == "alien_2(Clone)")
        {
            health = 8;
            move_speed = 5f;

            bullet_freq = 2.5f;
            bullet_speed = 2f;
        }
        else if (enemyToSet.name == "alien_3(Clone)")
        {
            health = 10;
            move_speed = 2f;

            bullet_freq = 1.5f;
            bullet_speed = 1.5f;
        }
        else if (enemyToSet.name == "alien_4(Clone)")
        {
            health = 5;
            move_speed = 3f;

            bullet_freq = 5f;
            bullet_speed = 4f;
        }
        else if (enemyToSet.name == "alien_5(Clone)")
        {
            health = 8;
            move_speed = 2f;

            bullet_freq = 1f;
            bullet_speed = 1f;
            // alien_5 is the only type in this tier with damage 2.
            damage = 2;
        }
        else if (enemyToSet.name == "alien_6(Clone)")
        {
            health = 12;
            move_speed = 0.5f;

            bullet_freq = 1.5f;
            bullet_speed = 0.5f;
        }
        else
        {
            // An unknown name leaves every field as the previous call left it, so the steps below
            // give that enemy the last enemy's stats.
            Debug.Log("Unknown enemy?");
        }
        // The enemy needs all three components, since each GetComponent result is used without a
        // check.
        enemyToSet.GetComponent<enemy_weapon>().setBulletSpeed(bullet_speed);
        enemyToSet.GetComponent<enemy_weapon>().setShootFreq(bullet_freq);

        enemyToSet.GetComponent<enemyShip>().setHealth(health);

        enemyToSet.GetComponent<enemyMovement_yellow>().setSpeed(move_speed);

        enemyToSet.GetComponent<enemy_weapon>().setDamage(damage);
    }

    public void setEnemyDifficultyHard(GameObject enemyToSet)
    {
        Debug.Log(enemyToSet.name);
        // The same reset as the medium tier keeps damage 2 limited to alien_5.
        damage = 1;
        if (enemyToSet.name == "alien_1(Clone)")
        {
            health = 30;
            move_speed = 2f;

            bullet_freq = 1.5f;
            bullet_speed = 1.5f;
        }
        else if (enemyToSet.name == "alien_2(Clone)")
        {
            health = 13;
            move_speed = 7f;

            bullet_freq = 3f;
            bullet_speed = 3f;
        }
        else if (enemyToSet.name == "alien_3(Clone)")
        {
            health = 20;
            move_speed = 3f;

            bullet_freq = 2f;
            bullet_speed = 2f;
        }
        else if (enemyToSet.name == "alien_4(Clone)")
        {
            health = 9;
            move_speed = 5f;

            // alien_4 has the highest shot frequency in either tier, 15 here against 5 in medium.
            bullet_freq = 15f;
            bullet_speed = 5f;
        }
        else if (enemyToSet.name == "alien_5(Clone)")
        {
            health = 15;
            move_speed = 4f;

            bullet_freq = 0.75f;
            bullet_speed = 1f;
            damage = 2;
        }
        else if (enemyToSet.name == "alien_6(Clone)")
        {
            health = 22;
            move_speed = 1f;

            bullet_freq = 1.5f;
            bullet_speed = 1f;
        }
        else
        {
            Debug.Log("Unknown enemy?");
        }
        enemyToSet.GetComponent<enemy_weapon>().setBulletSpeed(bullet_speed);
        enemyToSet.GetComponent<enemy_weapon>().setShootFreq(bullet_freq);

        enemyToSet.GetComponent<enemyShip>().setHealth(health);

        enemyToSet.GetComponent<enemyMovement_yellow>().setSpeed(move_speed);

        enemyToSet.GetComponent<enemy_weapon>().setDamage(damage);
    }

    /// <summary>
    /// Adds extraIncrease on top of the stored fields, so it should follow a medium or hard call
    /// for the same enemy.
    /// </summary>
    public void setEnemyDifficultyHarder(GameObject enemyToSet, int extraIncrease)
    {
        Debug.Log(enemyToSet.name);
        // For example, after the hard tier sets alien_4 to health 9, speed 5, frequency 15 and
        // shot speed 5, an increase of 2 gives 11, 7, 17 and 7.
        if (enemyToSet.name == "alien_4(Clone)")
        {
            // Repeated calls keep adding, because nothing resets the fields here.
            health += extraIncrease;
            move_speed += extraIncrease;

            bullet_freq += extraIncrease;
            bullet_speed += extraIncrease;
        }
        // Other names get the stored values pushed again unchanged, and damage is never raised.
        enemyToSet.GetComponent<enemy_weapon>().setBulletSpeed(bullet_speed);
        enemyToSet.GetComponent<enemy_weapon>().setShootFreq(bullet_freq);

        enemyToSet.GetComponent<enemyShip>().setHealth(health);

        enemyToSet.GetComponent<enemyMovement_yellow>().setSpeed(move_speed);

        enemyToSet.GetComponent<enemy_weapon>().setDamage(damage);
    }
}
