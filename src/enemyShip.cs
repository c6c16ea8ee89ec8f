using UnityEngine;
using UnityEngine.SceneManagement;

public class enemyShip : MonoBehaviour
{
    [SerializeField]
    private int health = 1;

    private GameObject myCamera;
    
    // Start is called before the first frame update
    void Start()
    {
        myCamera = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only an exact drop to zero counts a kill; overshooting destroys the ship silently.
    /// </summary>
    public void TakeDamage(int damage)
    {

        health -= damage;
        if (health <= 0)
        {
            if(health == 0)
            {
                // In the boss scene kills are neither counted nor voiced.
                if(SceneManager.GetActiveScene().buildIndex != 4) //as long as we arent in boss level
                {
                    GameObject.Find("HUD").GetComponent<hud>().enemiesDefeated();
                    FindObjectOfType<AudioManager>().PlaySound("alien_death");
                    myCamera.GetComponent<enemySpawner>().enemyIsDefeated();
                }
            }
            Destroy(gameObject);
        }
    }

    public void setHealth(int newHealth)
    {
        health = newHealth;
    }
}
