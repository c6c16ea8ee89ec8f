/*
 * Keeps one scene's shared game state: a count of live shots against a cap, ammo against a cap,
 * the enemy march direction, a pause flag that mirrors Time.timeScale, and a score saved through
 * PlayerPrefs. Start sets the starting values and then loads any saved score. Update refreshes the
 * pause flag every frame. The explosion cleanup coroutine reads that flag before it starts its
 * timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class sharedVariables : MonoBehaviour
{
	[SerializeField]
	private int maxShots;
	[SerializeField]
	private int maxAmmo;

	private int activeShots;
	private int currentAmmo;
	private bool isPaused;
	private int randomTime;
	private int score;
	private int highScore;

	private int currentEnemyDirection;

	// Start is called before the first frame update
	void Start()
	{
		maxAmmo = 45;
		currentAmmo = 20;

		activeShots = 0;
		currentEnemyDirection = 1;
		isPaused = false;

		score = 0;
		readScore();
	}

	// Update is called once per frame
	void Update()
	{
		if (Time.timeScale == 0)
		{
			isPaused = true;
		}
		else
		{
			isPaused = false;
		}
	}

	public int getDirection()
	{
		return currentEnemyDirection;
	}

	public void setDirection(int direction)
	{
		// Zero means reverse the current direction, so 1 becomes -1; any other value is stored as
		// given.
		if (direction != 0)
		{
			currentEnemyDirection = direction;
		}
		else
		{
			currentEnemyDirection *= -1;
		}
	}

	public void decreaseShots()
	{
		if (activeShots > 0)
		{
			activeShots -= 1;
		}
	}

	public bool setShots(int addShots)
	{
		// Only the count before the add is checked. With maxShots 3 and 2 active, adding 2 gives 4
		// and returns true; the next call then clamps to 3 and returns false.
		if (activeShots < maxShots)
		{
			activeShots += addShots;
			return true;
		}
		else if (activeShots >= maxShots)
		{
			activeShots = maxShots;
			return false;
		}
		return false;
	}

	public void addAmmo(int incAmmo)
	{
		// Ammo never rises past the cap: at 44 of 45, adding 5 gives 45.
		if (currentAmmo < maxAmmo)
		{
			currentAmmo = Mathf.Min(currentAmmo + incAmmo, maxAmmo);
		}
	}

	public bool decAmmo()
	{
		// At zero ammo, nothing changes and false is returned; Shoot uses that to skip firing.
		if (currentAmmo != 0)
		{
			currentAmmo -= 1;
			return true;
		}
		return false;
	}

	//setAmmo
	public void setAmmo(int ammo)
	{
		currentAmmo = ammo;
	}

	//getAmmo
	public int getAmmo()
	{
		return currentAmmo;
	}

	//Causes the enemy explosion animation at specified position
	public void causeExplosion(Vector3 explodeArea)
	{
		FindObjectOfType<AudioManager>().PlaySound("explosion");
		GameObject explosion = Instantiate(GameObject.Find("explosion"), explodeArea, Quaternion.identity);
		StartCoroutine(removeObject(explosion, 4));
	}

	//Causes the bullet explosion animation at the specified position
	public void causeBulletExplosion(Vector3 explodeArea)
	{
		GameObject explosion = Instantiate(GameObject.Find("bullet_explosions"), explodeArea, Quaternion.identity);
		StartCoroutine(removeObject(explosion, 0.6f));
	}

	//IEnumerator used to remove object after amount of seconds
	IEnumerator removeObject(GameObject objectToRemove, float waitTime)
	{
		// Waits while the flag is set, so the destroy timer starts only once play resumes.
		while(isGamePaused() == true)
		{
			yield return null;
		}
		WaitForSeconds wait = new WaitForSeconds(waitTime);
		yield return wait;
		Destroy(objectToRemove);
	}

	//Returns if game is paused or not
	public bool isGamePaused()
	{
		return isPaused;
	}

	public void incScore(int addValue)
	{
		// The score floors at zero: at 30, adding -50 gives 0.
		if ((score + addValue) < 0)
		{
			score = 0;
			return;
		}
		score += addValue;
	}

	public int getScore()
	{
		return score;
	}

	public void readScore()
	{
		// Only the savedScore key is checked. The high score is then read even if it was never
		// written.
		if (PlayerPrefs.HasKey("savedScore"))
		{
			score = PlayerPrefs.GetInt("savedScore");
			highScore = PlayerPrefs.GetInt("savedHighScore");
		}
		else
		{
			score = 0;
			highScore = 0;
		}
	}

	public void saveScore( )
	{
		PlayerPrefs.SetInt("savedScore", score);
		PlayerPrefs.Save();
	}

	public void saveHighScore()
	{
		Debug.Log(score);
		// The high score is written only when beaten. Then the saved score is also reset to 0, so
		// the next run starts from zero.
		if (score > highScore)
		{
			PlayerPrefs.SetInt("savedHighScore", score);
			PlayerPrefs.SetInt("savedScore", 0);
			PlayerPrefs.Save();
			return;
		}
	}
}
