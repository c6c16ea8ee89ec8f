/*
 * Moves the boss sideways at movementSpeed in the direction stored on the Main Camera's
 * sharedVariables, turning at x ±9.9. Every maxTimeToChangePath seconds it has a 1 in
 * randomInterval chance to set that direction to 0. noMovement toggles a freeze flag that Update
 * checks.
 */
using UnityEngine;

public class boss_Movement : MonoBehaviour
{
    [SerializeField]
    private float movementSpeed = 5f;
    [SerializeField]
    private float maxTimeToChangePath = 1f;
    [SerializeField]
    private int randomInterval = 3;

    private float pathTime;
    private float randomChange;
    private bool bossStandStill;

    private GameObject myCamera;
    private sharedVariables myVars;

    // Start is called before the first frame update
    void Start()
    {
        myCamera = GameObject.Find("Main Camera");
        myVars = myCamera.GetComponent<sharedVariables>();
        bossStandStill = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (bossStandStill == false)
        {
            randomMovement();
        }
    }

    public void noMovement()
    {
        bossStandStill = !bossStandStill;
    }

    public float getMoveSpeed()
    {
        return movementSpeed;
    }

    public void setMoveSpeed(float newMoveSpeed)
    {
        movementSpeed = newMoveSpeed;
    }

    private void randomMovement()
    {
        // A pathTime below 1 means no timer is running, so one starts now; resetting it to 0 below
        // restarts the cycle.
        if (pathTime < 1)
        {
            pathTime = Time.time;
        }
        if (Time.time > pathTime + maxTimeToChangePath)
        {
            // Integer Range excludes the top value, so with 3 the roll is 0, 1 or 2.
            randomChange = Random.Range(0, randomInterval);
            if (randomChange == 0)
            {
                // Direction 0 halts movement; in this method only the edge checks set a nonzero
                // direction.
                myVars.setDirection(0);
            }
            pathTime = 0;
        }

        if (transform.position.x < -9.9f)
        {
            myVars.setDirection(1);
        }
        else if (transform.position.x > 9.9f)
        {
            myVars.setDirection(-1);
        }

        // For example, speed 5, direction -1 and a 0.02 s frame move the boss 0.1 units left.
        transform.position = transform.position + new Vector3(1, 0, 0) * Time.deltaTime * movementSpeed * myVars.getDirection();
    }
}
