/*
 * Shows or hides a set of objects while the player stands in this trigger. Entering plays the
 * enter sound and sets makeAppear and every addtionalObjects entry active, or inactive when
 * disapperInstead is set. Leaving plays the leave sound and undoes that, asking objects with
 * Appear_Object to animate out through startDisable.
 */
using UnityEngine;

public class Button_Trigger : MonoBehaviour
{
    public GameObject makeAppear;
    public bool disapperInstead;
    public AudioSource enter;
    public AudioSource leave;
    public GameObject[] addtionalObjects;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            try
            {
                // An unassigned AudioSource throws here; catching it lets the visibility change
                // still run.
                enter.Play();
            }
            catch
            {
                Debug.Log("No Audio Source: Enter");
            }
            // With disapperInstead false the objects are shown; with it true they are hidden.
            makeAppear.SetActive(!disapperInstead);
            foreach(GameObject g in addtionalObjects)
            {
                g.SetActive(!disapperInstead);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            try
            {
                leave.Play();
            }
            catch
            {
                Debug.Log("No Audio Source: Leave");
            }
            try
            {
                // Objects with Appear_Object dissolve out and deactivate themselves; without it
                // the exception falls back to an immediate SetActive. With disapperInstead the
                // object was hidden on enter, so it is shown again.
                if (disapperInstead)
                {
                    makeAppear.SetActive(true);
                }
                else
                {
                    makeAppear.GetComponent<Appear_Object>().startDisable();
                }
            }
            catch
            {
                makeAppear.SetActive(disapperInstead);
            }
            foreach (GameObject g in addtionalObjects)
            {
                // Each object has its own try, so one without Appear_Object falls back alone and
                // the loop continues.
                try
                {
                    if (disapperInstead)
                    {
                        g.SetActive(true);
                    }
                    else
                    {
                        g.GetComponent<Appear_Object>().startDisable();
                    }
                }
                catch
                {
                    g.SetActive(disapperInstead);
                }
            }
        }
    }
}
