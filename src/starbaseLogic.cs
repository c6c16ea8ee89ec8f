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
		// Only the hit that takes the last health destroys the station and places the explosion
		// at the station transform; a later hit in the same frame, before Destroy takes effect at
		// frame end, counts nothing again.
		if (health <= 0 && health + damage > 0)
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
