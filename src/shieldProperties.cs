using UnityEngine;

public class shieldProperties : MonoBehaviour
{
	[SerializeField]
	private float MovementSpeed = 1f;

	private GameObject player;

	// Start is called before the first frame update
	void Start()
	{
		player = GameObject.Find("Character");
	}

	// Update is called once per frame
	void Update()
	{
		// Follows the same horizontal axis as the player rather than being parented to it.
		float horizontal = Input.GetAxis("Horizontal");

		transform.position += new Vector3(horizontal, 0, 0) * Time.deltaTime * MovementSpeed;


		// Once the Character object is destroyed the shield destroys itself.
		if (null == player)
		{
			removeShield();
		}

	}

	public void removeShield()
	{
		Destroy(gameObject);
	}
}
