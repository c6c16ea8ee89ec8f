using UnityEngine;
using UnityEngine.SceneManagement;

// Description: Controels the movement of the enemy laser, and what happens when a laser comes in contact with another object

public class enemy_bulletpath : MonoBehaviour
{

    [SerializeField] private Rigidbody2D rb;
    [SerializeField] private float speed = 0.5f;
    [SerializeField] private int damage = 1;
    private bool quit;

    private GameObject myCamera;
    private sharedVariables myVars = null;

    // Start is called before the first frame update
    void Start()
    {
        // shoots the bullet at a speed wanted
        rb.velocity = transform.up * speed;
        quit = false;
        myCamera = GameObject.Find("Main Camera");
    }

    void Update()
    {
        // quit holds only while paused or while a scene is loading.
        bool paused = myCamera.GetComponent<sharedVariables>().isGamePaused();
        quit = false;

        if (SceneManager.GetActiveScene().buildIndex > 1)
        {
            // During a scene load, bullets leaving view are not removed or counted down, because
            // the scene is being torn down.
            if (GameObject.Find("SceneManager").GetComponent<SceneManagement>().getLoading() == true)
            {
                quit = true;
            }
        }
        if (paused)
        {
            quit = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        playerHealth enemyPlayer = collision.GetComponent<playerHealth>();

        if (enemyPlayer != null)
        {
            enemyPlayer.TakeDamage(damage);

            // the shooter will lose 10 score before taking damage
            myCamera.GetComponent<sharedVariables>().incScore(-10);

            // removeShot sets myVars, so it has to run before causeBulletExplosion. Otherwise
            // myVars is still null.
            removeShot();

            myVars.causeBulletExplosion(rb.position);
        }

        starbaseLogic starBase = collision.GetComponent<starbaseLogic>();

        if (starBase != null)
        {
            starBase.TakeDamage(damage);

            // The shooter will lose 5 score before taking damage
            myCamera.GetComponent<sharedVariables>().incScore(-5);

            removeShot();
            myVars.causeBulletExplosion(rb.position);
        }

        // One trigger can match several of these components, and each match destroys the bullet
        // and decreases the shot count again.
        shieldProperties s = collision.GetComponent<shieldProperties>();
        if (s != null)
        {
            FindObjectOfType<AudioManager>().PlaySound("damage");
            removeShot();
            myVars.causeBulletExplosion(rb.position);
        }
    }

    // Might not detect collision during pause menu, so this is required
    void OnApplicationQuit()
    {
        quit = true;
    }

    // If off screen, delete bullet, but if in a scene change, don't
    private void OnBecameInvisible()
    {
        if (quit == false)
        {
            removeShot();
        }
    }

    // Decrease list and destroy (use for shooting and going off-screen)
    private void removeShot()
    {
        if (myCamera != null)
        {
            myVars = myCamera.GetComponent<sharedVariables>();
            myVars.decreaseShots();
            Destroy(gameObject);
        }
    }

    public void setSpeed(float newSpeed)
    {
        this.speed = newSpeed;
    }

    public void setDamage(int newDamage)
    {
        this.damage = newDamage;
    }

    public float getSpeed()
    {
        return speed;
    }

    public int getDamage()
    {
        return damage;
    }
}
