/*
 * Runs a level in order: a countdown with player movement disabled, a level timer shown as text,
 * and then one of two endings. When time runs out it shows the start-over screen. When every
 * EndZone reports triggered it shows the completion screen. Start launches the countdown and
 * collects every EndZone in the scene. The countdown starts the level timer and then sets
 * levelStarted, which lets Update begin polling the zones. Both endings disable PlayerMovement on
 * every Player-tagged object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{
    public Text timerText;
    public float countdown = 3f;
    [Header("UI Elements")]
    public GameObject startOverUI;
    public GameObject completeUI;
    public GameObject[] countDown;
    [Header("Other Settings")]
    public EndZone[] zones;
    /// <summary>
    /// This is decremented during play, so it holds the remaining time. Its inspector value is the
    /// level's full length.
    /// </summary>
    public float levelTimer = 20f;
    bool complete = false;
    IEnumerator levelTimeCoroutine;
    /// <summary>
    /// Once set, this stops Update from polling, so levelComplete is started only once.
    /// </summary>
    bool finished;
    bool levelStarted;

    void Start()
    {
        StartCoroutine(timeCountdown(countdown));
        zones = GameObject.FindObjectsOfType(typeof(EndZone)) as EndZone[];

    }
    void Update()
    {
        // Completion is checked once the level timer has started; with no zones the level then
        // counts as complete at once.
        if (!finished && levelStarted)
        {
            complete = true;
            foreach (EndZone zone in zones)
            {
                if (zone.triggered == false)
                {
                    complete = false;
                }
            }
            if (complete == true)
            {
                // The stored timer coroutine is stopped so the out-of-time path cannot also run.
                // For that reason levelTimeCoroutine is assigned before levelStarted turns true.
                StopCoroutine(levelTimeCoroutine);
                Debug.Log("Level completed!");
                finished = true;
                StartCoroutine(levelComplete());
            }
        }
    }

    /// <summary>
    /// With the default duration of 3, countDown[3] shows while 3 to 2 seconds remain, [2] while 2
    /// to 1 remain, and [1] while 1 to 0 remain. [0] shows on the frame the value drops below zero,
    /// just before the loop ends. The array needs at least four entries. A longer duration shows
    /// nothing until less than 3 seconds remain.
    /// </summary>
    IEnumerator timeCountdown(float duration)
    {
        GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag("Player");

        foreach (GameObject player in objectsWithTag)
        {
            Debug.Log("test");
            // Every Player-tagged object must carry PlayerMovement, or GetComponent returns null
            // here and the access throws.
            player.GetComponent<PlayerMovement>().enabled = false;
        }
        float timerTmp = duration;
        while (timerTmp > 0)
        {
            // Unscaled time keeps the countdown in real seconds whatever the time scale, pausing
            // included.
            timerTmp -= Time.unscaledDeltaTime;
            if (timerTmp <= 3 && timerTmp >= 2)
            {
                countDown[3].SetActive(true);
            }
            else if (timerTmp <= 2 && timerTmp >= 1)
            {
                countDown[2].SetActive(true);
                countDown[3].SetActive(false);
            }
            else if (timerTmp <= 1 && timerTmp >= 0)
            {
                countDown[1].SetActive(true);
                countDown[2].SetActive(false);
            }
            else if (timerTmp < 0)
            {
                Debug.Log(timerTmp);
                countDown[0].SetActive(true);
                countDown[1].SetActive(false);
            }
            yield return null;
        }
        // The reference is kept so Update can stop this exact coroutine when the level is
        // completed.
        levelTimeCoroutine = levelCountdown();
        StartCoroutine(levelTimeCoroutine);
        levelStarted = true;
    }

    IEnumerator levelCountdown()
    {
        GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag("Player");

        foreach (GameObject player in objectsWithTag)
        {
            Debug.Log("test");

            player.GetComponent<PlayerMovement>().enabled = true;
        }
        // The last step can leave levelTimer slightly negative, which is why the text is then
        // written directly as zero.
        while (levelTimer > 0)
        {
            levelTimer -= Time.unscaledDeltaTime;
            setTimerText(levelTimer, timerText);
            yield return null;
        }
        Debug.Log("Level over!");
        timerText.text = "0:00.00";
        StartCoroutine(levelOver());
    }

    /// <summary>
    /// The frame time is added back before formatting. Example: with 75.456 after that addition,
    /// minutes is 1, seconds is 75 mod 60 = 15, and the fraction gives floor(45.6) = 45 hundredths,
    /// so the text is "1:15.45". Seconds and hundredths below 10 get a leading zero.
    /// </summary>
    void setTimerText(float timer, Text UI_timer)
    {
        timer += Time.unscaledDeltaTime;
        float minutes = (float)System.Math.Floor(timer / 60);
        float seconds = (float)System.Math.Floor(timer) % 60;
        double milliseconds = System.Math.Floor((100 * (timer - (float)System.Math.Floor(timer))));
        string tempSec = "" + seconds;
        string tempMilli = "" + milliseconds;
        if (milliseconds < 10)
        {
            tempMilli = "0" + milliseconds;
        }
        if (seconds < 10)
        {
            tempSec = "0" + seconds;
        }
        UI_timer.text = minutes + ":" + tempSec + "." + tempMilli;
    }

    IEnumerator levelOver()
    {
        float timerTmp = 0;
        while (timerTmp   > 0)
        {
            timerTmp -= Time.unscaledDeltaTime;
            yield return null;
        }
        Debug.Log("Level over!");
        timerText.text = "0:00.00";
        // Runs when time runs out: shows the start-over UI and freezes every player.
        startOverUI.SetActive(true);
        GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag("Player");

        foreach (GameObject player in objectsWithTag)
        {
            Debug.Log("test");
            player.GetComponent<PlayerMovement>().enabled = false;
        }

    }
    IEnumerator levelComplete()
    {
        float timerTmp = 0;
        while (timerTmp > 0)
        {
            timerTmp -= Time.unscaledDeltaTime;
            yield return null;
        }
        // Runs when every zone is triggered: shows the completion UI and freezes every player.
        completeUI.SetActive(true);
        GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag("Player");

        foreach (GameObject player in objectsWithTag)
        {
            Debug.Log("test");
            player.GetComponent<PlayerMovement>().enabled = false;
        }
    }
}
