/*
 * Tracks the boss's hit points and mirrors them on the scene's HealthBar slider. On defeat it
 * tells the spawner, swaps the music for the death sound and triggers an explosion at the boss.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossHealth : MonoBehaviour
{
    [SerializeField]
    private int health = 80;
        
    [SerializeField]
    private Transform myBoss;

    private GameObject myCamera;
    private GameObject healthBar;

    // Start is called before the first frame update
    void Start()
    {
        myCamera = GameObject.Find("Main Camera");
        healthBar = GameObject.Find("HealthBar");
        // The slider starts full at the serialized health, for example 80 of 80.
        healthBar.GetComponent<HealthBar>().setMaxHealth(health);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void TakeDamage(int damage)
    {

        health -= damage;
        healthBar.GetComponent<HealthBar>().setCurrentHealth(health);
        if (health <= 0)
        {
            // Only landing exactly on zero runs the defeat steps. A hit that takes health below
            // zero destroys the boss without them.
            if(health == 0)
            {
                myCamera.GetComponent<bossSpawn>().enemyIsDefeated();
                FindObjectOfType<AudioManager>().StopSounds();
                FindObjectOfType<AudioManager>().PlaySound("boss_death");
                myCamera.GetComponent<sharedVariables>().causeExplosion(myBoss.position);
            }
            Destroy(gameObject);
        }
    }
}
