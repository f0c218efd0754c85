/*
 * Toggles pause on the Player_Pause button. Pausing saves Time.timeScale, sets it to 0 and shows
 * the menu; pausing again, or calling unpause, restores the saved scale and hides the menu.
 */
using UnityEngine;

public class UI_PauseMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject menu;
    [SerializeField]
    private bool paused;

    float timeValue;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Player_Pause") && !paused)
        {
            // Saving the scale lets a slowed game resume at its slowed speed instead of 1.
            timeValue = Time.timeScale;
            Time.timeScale = 0;
            paused = true;
            menu.SetActive(true);

        }
        else if (Input.GetButtonDown("Player_Pause") && paused)
        {
            Time.timeScale = timeValue;
            paused = false;
            menu.SetActive(false);

        }
    }

    public void unpause()
    {
        Time.timeScale = timeValue;
        paused = false;
        menu.SetActive(false);
    }
}
