using UnityEngine;

// Description: Some objects in every scene are required to be on and active, so instead of code being copied to every scene, made it just all in one place

public class indestructable : MonoBehaviour
{
    public static indestructable instance;
    public int previousScene;
    // Start is called before the first frame update
    void Start()
    {
        previousScene = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Awake()
    {
        // The first instance survives scene loads and any later copy destroys itself, so
        // previousScene stays set across scenes.
        if(!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }
}
