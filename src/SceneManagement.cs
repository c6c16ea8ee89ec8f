/*
 * Loads scenes by build index and picks the background music from the target index before loading.
 * Index 4 gets the boss track, and indexes above 1 otherwise get the main track. It also returns
 * to the menu, restarts the current scene through the same path, quits, and holds a loading flag
 * that callers set and read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagement : MonoBehaviour
{
    private bool loadingScene;

    void Start()
    {
        loadingScene = false;
    }

    void Update()
    {
    }

    public void returnToMenu()
    {
        // The menu music is set here because loadScene(0) changes no sound.
        FindObjectOfType<AudioManager>().StopSounds();
        FindObjectOfType<AudioManager>().PlaySound("menu");
        Time.timeScale = 1f; //Unpause game
        loadScene(0);
    }
    public void loadScene(int sceneIndex)
    {
        #region stageAudioSelection
        // For example, loadScene(3) plays main and loadScene(4) plays boss_stage; indexes 0 and 1
        // leave the current sound playing.
        if (sceneIndex > 1 && sceneIndex != 4)
        {
            FindObjectOfType<AudioManager>().StopSounds();
            FindObjectOfType<AudioManager>().PlaySound("main");
        }
        if(sceneIndex == 4)
        {
            FindObjectOfType<AudioManager>().StopSounds();
            FindObjectOfType<AudioManager>().PlaySound("boss_stage");
        }
        #endregion
        SceneManager.LoadScene(sceneIndex);
    }

    public void QuitGame()
    {
        Debug.Log("Game Quit");
        Application.Quit();
    }

    public void restartScene()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        int sceneIndex = currentScene.buildIndex;
        // Restarting goes through loadScene, so a stage's music is stopped and started again from
        // the beginning.
        loadScene(sceneIndex);
    }

    public bool getLoading()
    {
        return loadingScene;
    }

    public void setLoading(bool value)
    {
        loadingScene = value;
    }
}
