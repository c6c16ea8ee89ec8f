using UnityEngine;
using UnityEngine.UI;

public class starbaseLogic : MonoBehaviour
{
	[SerializeField]
	private int health = 3;

	[SerializeField]
	private Transform station;

	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void TakeDamage(int damage)
	{
		FindObjectOfType<AudioManager>().PlaySound("damage");
		health -= damage;
		// The station is destroyed and the explosion is placed at the station transform;
		// components on other objects still run in this frame, as Destroy takes effect at frame
		// end.
		if (health <= 0)
		{
			Destroy(gameObject);

			GameObject myCamera = GameObject.Find("Main Camera");
			GameObject myHud = GameObject.Find("HUD");

			myCamera.GetComponent<sharedVariables>().causeExplosion(station.position);
			// A lost station costs 50 points, floored at zero by incScore.
			myCamera.GetComponent<sharedVariables>().incScore(-50);
			myHud.GetComponent<hud>().decreaseStations();
		}
	}

	public void setHealth(int newHealth)
	{
		health = newHealth;
	}

	public int getHealth()
	{
		return health;
	}
}
