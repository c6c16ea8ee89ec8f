/*
 * Moves an enemy sideways at movementSpeed, using the single direction stored on the Main Camera's
 * sharedVariables. Every instance reads and writes that same value, so when one crosses x ±9.9,
 * all of them turn.
 */
using UnityEngine;

public class enemyMovement_yellow : MonoBehaviour
{
    [SerializeField]
    private float movementSpeed = 1f;

    private GameObject myCamera;
    private sharedVariables myVars;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        myCamera = GameObject.Find("Main Camera");
        myVars = myCamera.GetComponent<sharedVariables>();
        if (transform.position.x < -9.9f)
        {
            myVars.setDirection(1);
        }
        else if (transform.position.x > 9.9f)
        {
            myVars.setDirection(-1);
        }

        // setSpeed from enemyDifficulty changes the rate; speed 2 moves 2 units per second while
        // the direction is ±1.
        transform.position = transform.position + new Vector3(1, 0, 0) * Time.deltaTime * movementSpeed * myVars.getDirection();
    }

    public void setSpeed(float newSpeed)
    {
        movementSpeed = newSpeed;
    }

    public float getSpeed()
    {
        return movementSpeed;
    }
}
