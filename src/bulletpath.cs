/*
 * Moves a shot along its local up axis at a fixed speed. When it touches a collider with an
 * enemyShip or a BossHealth, it deals its damage, removes itself, spawns a small explosion and
 * adds one point. It also removes itself once no camera sees it.
 */
using UnityEngine;

public class bulletpath : MonoBehaviour
{
    [SerializeField]
    private float speed = 5f;
    [SerializeField]
    private int damage = 1;
    [SerializeField]
    private Rigidbody2D rb;

    private GameObject myCamera;
    private sharedVariables myVars;

    // Start is called before the first frame update
    void Start()
    {
        rb.velocity = transform.up * speed;
        myCamera = GameObject.Find("Main Camera");
        myVars = myCamera.GetComponent<sharedVariables>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        enemyShip enemy = collision.GetComponent<enemyShip>();
        if (enemy != null)
        {
            enemy.TakeDamage(damage);
            Destroy(gameObject);
            // rb.position is still readable here because Destroy takes effect at the end of the
            // frame.
            myVars.causeBulletExplosion(rb.position);
            myVars.incScore(1);
        }

        // Both checks run, so a collider carrying both components takes the hit twice and scores
        // twice.
        BossHealth boss = collision.GetComponent<BossHealth>();
        if (boss != null)
        {
            boss.TakeDamage(damage);
            Destroy(gameObject);
            myVars.causeBulletExplosion(rb.position);
            myVars.incScore(1);
        }
    }

    private void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
