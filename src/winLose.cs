using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class winLose : MonoBehaviour
{
	[SerializeField]
	private GameObject loseScreen;
	[SerializeField]
	private GameObject winScreen;
	private GameObject myCamera;
	private GameObject myScenes;
	// Start is called before the first frame update
	void Start()
	{
		myCamera = GameObject.Find("Main Camera");
		myScenes = GameObject.Find("SceneManager");
	}

	// Update is called once per frame
	void Update()
	{
		// Runs every frame while a screen is shown, so a new coroutine and save are started each
		// frame; the first to finish its 4 s wait loads the scene.
		if (loseScreen.activeSelf == true)
		{
			int sceneToLoad = 6;
			myCamera.GetComponent<sharedVariables>().saveHighScore();
			StartCoroutine(loadSceneWL(sceneToLoad));
			
		}
		else if (winScreen.activeSelf == true)
		{
			int sceneToLoad;

			//Checker to see if it is the last scene, goes back to the first scene if it is
			if (SceneManager.GetActiveScene().buildIndex < 4)
			{
				sceneToLoad = SceneManager.GetActiveScene().buildIndex + 1;
			}
			else
			{
				myCamera.GetComponent<sharedVariables>().saveHighScore();
				sceneToLoad = 0;
			}
			myCamera.GetComponent<sharedVariables>().saveScore();
			StartCoroutine(loadSceneWL(sceneToLoad));

		}

	}

	//Added small timer to transition from WL screen
	IEnumerator loadSceneWL(int sceneIndex)
	{
		// Realtime wait so the delay still passes when timeScale is 0.
		yield return new WaitForSecondsRealtime(4f);
		indestructable.instance.previousScene = SceneManager.GetActiveScene().buildIndex;
		//Fixed freeze on win/lose screen
		Time.timeScale = 1;
		myScenes.GetComponent<SceneManagement>().loadScene(sceneIndex);

	}
}
