/*
 * Plays the AudioSource on this GameObject whenever a Player-tagged collider enters the trigger.
 */
using UnityEngine;

public class Trigger_Sound : MonoBehaviour
{
    AudioSource triggerSound;

    // Start is called before the first frame update
    void Start()
    {
        // Without an AudioSource here this stays null, so Play throws and the catch logs it.
        triggerSound = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            try
            {
                triggerSound.Play();
            }
            catch
            {
                Debug.Log("No Audio Source: triggerSound");
            }
        }
    }

}
