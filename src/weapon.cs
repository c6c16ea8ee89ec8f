using UnityEngine;
using UnityEngine.SceneManagement;


public class weapon : MonoBehaviour
{
	[SerializeField]
	private Transform firepoint;
	[SerializeField]
	private GameObject shot;

	[SerializeField]
	private Transform shieldPoint;
	[SerializeField]
	private GameObject shield;
	[SerializeField]
	private float holdTime = 2.0f;

	[SerializeField]
	private float startTime;

	//Handle that is used to destroy shield if active
	private GameObject shieldHandle;
	private GameObject myCamera;
	private sharedVariables myVars;

	//True/False values for activation of shield, repairing state, and if healing is possible
	private bool shieldActive;
	private bool repairing;
	private bool canHeal;


	// Start is called before the first frame update
	void Start()
	{
		shieldActive = false;
		repairing = false;
		canHeal = false;
		myCamera = GameObject.Find("Main Camera");

	}

	// Update is called once per frame
	void Update()
	{
		// Looked up every frame, so a missing Character or repair component throws here.
		GameObject player = GameObject.Find("Character");
		int totalStations = player.GetComponent<repair>().getTotalStations();
		int totalDrawings = player.GetComponent<repair>().getTotalDrawings();

		myVars = myCamera.GetComponent<sharedVariables>();

		if (myVars.isGamePaused() == false)
		{

			//Fixed the shooting bug when game is paused
			if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
			{
				// Build index 4 is the boss scene, which uses bossSpawn instead of enemySpawner.
				if (SceneManager.GetActiveScene().buildIndex != 4)
				{
					// Shoot is only tried while no wave is spawning, and it spends a round only
					// when it fires.
					if (myCamera.GetComponent<enemySpawner>().areEnemiesSpawning() == false)
					{
						Shoot();
					}
				}
				else
				{
					if (myCamera.GetComponent<bossSpawn>().areEnemiesSpawning() == false)
					{
						Shoot();
					}
				}

			}

			else if (Input.GetKeyDown(KeyCode.Space))
			{
				Shield();

			}

			//Fixed repair timing bug
			if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
			{
				// Repair can't start while the shield is up, and a repair in progress blocks
				// shooting and toggling the shield.
				if (shieldActive == false)
				{
					canHeal = false;
					repairing = true;
					startTime = Time.time;
					player.GetComponent<repair>().drawRepair(totalStations);
				}

			}

			if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
			{
				if (shieldActive == false)
				{
					// Healing becomes possible only after holding for holdTime seconds, e.g. 2 s
					// past startTime; the hint drawing is removed then.
					if (!((startTime + holdTime) >= Time.time))
					{
						canHeal = true;
						player.GetComponent<repair>().removeRepair(totalDrawings);
						repairing = false;
					}
				}

			}

			if (Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.S))
			{
				if (shieldActive == false)
				{
					// Releasing early only clears the repair drawing without healing.
					if (canHeal == true)
					{
						Debug.Log("Stations healed");
						player.GetComponent<repair>().healStations(totalStations);
						FindObjectOfType<AudioManager>().PlaySound("repair");
					}
					player.GetComponent<repair>().removeRepair(totalDrawings);
					repairing = false;
				}

			}
		}
		else
		{
			// Clears repair drawings while paused so they don't stay on screen.
			player.GetComponent<repair>().removeRepair(totalDrawings);
		}
	}

	private void Shoot()
	{
		if ((shieldActive == false) && (repairing == false) && (myVars.decAmmo() == true))
		{
			FindObjectOfType<AudioManager>().PlaySound("shoot");
			Instantiate(shot, firepoint.position, firepoint.rotation);
		}
	}


	private void Shield()
	{
		if (repairing == false)
		{
			if (shieldActive == false)
			{
				shieldActive = true;
				shieldHandle = Instantiate(shield, shieldPoint.position, shieldPoint.rotation);
			}
			else
			{
				Destroy(shieldHandle);
				shieldActive = false;
			}
		}
	}

	public bool isShieldActive()
	{
		return shieldActive;
	}
}
