using UnityEngine;

public class boundries : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the object in the play area, x from -10 to 10 and y from -5 to 5.
        float xPos = Mathf.Clamp(transform.position.x, -10f, 10f);
        float yPos = Mathf.Clamp(transform.position.y, -5f, 5f);
        transform.position = new Vector3(xPos, yPos, transform.position.z);
    }
}
