/*
 * Tracks whether the player is inside this trigger in the public triggered flag, playing the enter
 * or leave sound on each crossing.
 */
using UnityEngine;

public class EndZone : MonoBehaviour
{

    public bool triggered = false;
    public AudioSource enter;
    public AudioSource leave;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            triggered = true;
            try
            {
                enter.Play();
            }
            catch
            {
                Debug.Log("No Audio Source: Enter");
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Only objects tagged Player change the flag; other colliders leaving are ignored.
            triggered = false;
            try
            {
                leave.Play();
            }
            catch
            {
                Debug.Log("No Audio Source: Leave");
            }
        }
    }
}
