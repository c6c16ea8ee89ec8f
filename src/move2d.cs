using UnityEngine;

// Description: Allows the player to move left and right, relative to screen

public class move2d : MonoBehaviour
{

    [SerializeField] private float MovementSpeed = 1f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float x = Input.GetAxis("Horizontal");

        // Movement is scaled by deltaTime, so it stops while timeScale is 0 and is not clamped to
        // the screen.
        transform.position += new Vector3(x, 0, 0) * Time.deltaTime * MovementSpeed;
    }
}
