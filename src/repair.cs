using System.Collections.Generic;
using UnityEngine;

// Description: When a mission is completed, the player repairs the space stations that are still in order and gets 10 ammo per station

public class repair : MonoBehaviour
{
    [SerializeField] private GameObject[] space_stations = new GameObject[5];
    [SerializeField] private Transform[] space_station_pos = new Transform[5];
    [SerializeField] private GameObject repairAnimation;

    List<GameObject> drawings = new List<GameObject>();

    private int total_stations;
    private int amountOfDrawings;

    private GameObject myCamera;
    private sharedVariables myVars;

    // Start is called before the first frame update
    void Start()
    {
        this.total_stations = space_stations.Length;

        myCamera = GameObject.Find("Main Camera");
    }

    void Update()
    {
        amountOfDrawings = drawings.Count;
    }

    public void healStations(int total_stations)
    {
        // The parameter hides the field of the same name. Values above the array length would
        // throw.
        for (int i = 0; i < total_stations; i++)
        {
            if (space_stations[i] != null)
            {
                space_stations[i].GetComponent<starbaseLogic>().setHealth(3);

                myVars = myCamera.GetComponent<sharedVariables>();
                // Every surviving station adds 10 ammo, up to the ammo cap.
                myVars.addAmmo(10);
            }
        }
    }
  
    public void drawRepair(int totalToDraw)
    {
        for (int i = 0; i < totalToDraw; i++)
        {
            if (space_stations[i] != null)
            {
                GameObject repairing = Instantiate(repairAnimation, space_station_pos[i].position, Quaternion.identity);
                drawings.Add(repairing);
            }
        }
    }

    public void removeRepair(int totalToRemove)
    {
        // Indexes beyond the list length throw, so totalToRemove must not exceed drawings.Count.
        for (int i = 0; i < totalToRemove; i++)
        {
            if (drawings[i] != null)
            {
                Destroy(drawings[i]);
            }
        }

        drawings.Clear();
    }

    public int getTotalStations()
    {
        return total_stations;
    }

    public int getTotalDrawings()
    {
        return amountOfDrawings;
    }
}
