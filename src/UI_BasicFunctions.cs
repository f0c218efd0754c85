using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene loading and quit hooks suited to UI events.
/// </summary>
public class UI_BasicFunctions : MonoBehaviour
{
    [SerializeField]
    private float asyncDelayValue = 2f;
    public void quitUnity()
    {
        Application.Quit();
    }

    public void loadSceneAsync(string sceneName) {
        StartCoroutine(LoadYourAsyncScene(sceneName));
    }

    public void loadSceneAsync(int index)
    {
        StartCoroutine(LoadYourAsyncScene(index));
    }

    public void loadSceneAsyncReload()
    {
        StartCoroutine(LoadYourAsyncScene(SceneManager.GetActiveScene().name));
    }

    public void loadSceneAsyncDelay(string sceneName)
    {
        StartCoroutine(loadSceneAsyncDelayCoRu(sceneName, asyncDelayValue));
    }

    /// <summary>
    /// Waits in scaled time, so a timeScale of zero stalls it.
    /// </summary>
    IEnumerator loadSceneAsyncDelayCoRu(string sceneName, float delay) {
        float timerX = delay;
        while(timerX > 0f) {
            timerX -= Time.deltaTime;
            yield return null;
        }
        StartCoroutine(LoadYourAsyncScene(sceneName));
    }

    IEnumerator LoadYourAsyncScene(string sceneName)
    {
        // The Application loads the Scene in the background as the current Scene runs.

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneName);

        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {
            Debug.Log("Progress: " + asyncLoad.progress);

            yield return null;
        }
        Debug.Log("finished async load: "+ asyncLoad.progress);
    }

    IEnumerator LoadYourAsyncScene(int sceneIndex)
    {
        // The Application loads the Scene in the background as the current Scene runs.

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneIndex);

        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {
            Debug.Log("Progress: " + asyncLoad.progress);

            yield return null;
        }
        Debug.Log("finished async load: " + asyncLoad.progress);
    }

    /// <summary>
    /// Despite the name, there is no delay before loading.
    /// </summary>
    public void loadSceneAsyncDelay_NextScene()
    {
        //automatically loads next scene
        int index = SceneManager.GetActiveScene().buildIndex + 1;
        // Wraps to build index 0 after the last scene.
        if(index > SceneManager.sceneCountInBuildSettings - 1) {
            index = 0;
        }
        StartCoroutine(LoadYourAsyncScene(index));
    }
}
