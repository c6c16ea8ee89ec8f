using UnityEngine;

// Description: The rocks' roation has been changed, this script makes the rocks rotate continuously

public class rotate2d : MonoBehaviour
{
    [SerializeField] private float speed = 20f;
    private float zRotation;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The angle spins around z, the 2D screen axis. It grows without bound, and the float
        // loses precision over very long runs.
        zRotation = zRotation + Time.deltaTime * speed;
        transform.rotation = Quaternion.Euler(0.0f, 0.0f, zRotation);
    }
}
