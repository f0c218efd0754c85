/*
 * Fades a full-screen image. On Start it goes from opaque to clear over fadeInValue seconds and
 * then hides imageObject. fadeOutToScene shows the image again, fades it to opaque over
 * fadeOutValue seconds and then loads the given build index. Alpha is the fraction of time
 * remaining, or its complement when fading out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_Fade : MonoBehaviour
{
    [SerializeField]
    private float fadeInValue = 1f;
    [SerializeField]
    private float fadeOutValue = 3f;
    [SerializeField]
    private int nextSceneIndex = 1;
    [SerializeField]
    private Image black;
    public GameObject imageObject;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(fadeIn());
    }

    IEnumerator fadeOut()
    {
        float timerX = fadeOutValue;
        while (timerX > 0f)
        {
            timerX -= Time.deltaTime;

            black.color = new Color(255f, 255f, 255f, 1f - (timerX / fadeOutValue));
            yield return null;
        }
        SceneManager.LoadScene(nextSceneIndex);
    }

    public void fadeOutToScene(int index)
    {
        imageObject.SetActive(true);
        StartCoroutine(fadeOutToIndex(index));
    }

    IEnumerator fadeOutToIndex(int index)
    {
        float timerX = fadeOutValue;
        while (timerX > 0f)
        {
            timerX -= Time.deltaTime;

            // Example: with fadeOutValue 3 and 1.5 seconds left, alpha is 1 − 0.5 = 0.5.
            black.color = new Color(255f, 255f, 255f, 1f - (timerX / fadeOutValue));
            yield return null;
        }
        SceneManager.LoadScene(index);
    }

    IEnumerator fadeIn()
    {
        float timerX = fadeInValue;
        while (timerX > 0f)
        {
            timerX -= Time.deltaTime;

            black.color = new Color(255f, 255f, 255f, (timerX / fadeInValue));
            yield return null;
        }
        imageObject.SetActive(false);
    }
}
