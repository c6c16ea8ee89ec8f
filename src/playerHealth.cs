using UnityEngine;

// Description: Controls the player's health. The player has 3 hits before destroyed, either from the enemy or a meteor

public class playerHealth : MonoBehaviour
{
    [SerializeField] private int health;
    [SerializeField] private Transform player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // Player takes a hit, explode if health reaches 0
    public void TakeDamage(int damage)
    {
        FindObjectOfType<AudioManager>().PlaySound("damage");
        this.health = health - damage;

        Debug.Log(this.health);
        // Health can go below 0 from large damage, and the player is destroyed at 0 or less.
        if (health <= 0)
        {
            destroyPlayer();
        }
    }

    // 1 of 2 functions called and used by hud and other scripts
    public void destroyPlayer()
    {
        // Destroy takes effect at the end of the frame, so player.position can still be read on
        // the next line.
        Destroy(gameObject);
        GameObject.Find("Main Camera").GetComponent<sharedVariables>().causeExplosion(player.position);
    }

    public void setHealth(int newHealth)
    {
        this.health = newHealth;
    }

    public int getHealth()
    {
        return health;
    }
}
