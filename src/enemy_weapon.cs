using UnityEngine;

// Description: Controls the fire rate and shots of the enemy 

public class enemy_weapon : MonoBehaviour
{
    [SerializeField] private Transform firepoint;
    [SerializeField] private GameObject shot;
    [SerializeField] private float shootFrequency;
    [SerializeField] private float bulletSpeed;
    [SerializeField] private int damage;
    private float justFired;
    private int randomShot;
    // Start is called before the first frame update
    void Start()
    {
        // Make enemies shoot at randomly different times
        justFired = Random.Range(500, 1000) / shootFrequency;
    }

    // Update is called once per frame
    void Update()
    {
        // shared variable is always assigned so that when the enemies and their guns are dormant (off-screen) that way they can't shoot
        sharedVariables myVars = GameObject.Find("Main Camera").GetComponent<sharedVariables>();

        randomShot = Random.Range(0, 3); // 33.3% there will be a shot

        if (justFired <= 0.0f)
        {
            // The random check comes first, so a shot is counted only when one is fired.
            if (randomShot < 1 && myVars.setShots(1))
            {
                Shoot();
                // After a shot the wait is 2000 to 2999 frames divided by frequency, longer than
                // the 500 to 999 used for a miss.
                justFired = Random.Range(2000, 3000) / shootFrequency;
            }
            else
            {
                justFired = Random.Range(500, 1000) / shootFrequency;
            }
        }
        else
        {
            justFired--;
        }
    }

    private void Shoot()
    {
        FindObjectOfType<AudioManager>().PlaySound("shoot");
        GameObject bullet = Instantiate(shot, firepoint.position, firepoint.rotation);
        bullet.GetComponent<enemy_bulletpath>().setSpeed(bulletSpeed);
        bullet.GetComponent<enemy_bulletpath>().setDamage(damage);
    }

    public void setShootFreq(float newShootF)
    {
        this.shootFrequency = newShootF;
    }

    public void setBulletSpeed(float newBulSpeed)
    {
        this.bulletSpeed = newBulSpeed;
    }

    public void setDamage(int newDamage)
    {
        this.damage = newDamage;
    }
}
