/*
 * Quits the application when quitUnity is called or when the QuitCheat button is pressed.
 */
using UnityEngine;

public class QuitUnity : MonoBehaviour
{

    public void quitUnity()
    {
        Application.Quit();
    }

    void Update()
    {
        if (Input.GetButtonDown("QuitCheat"))
        {
            Debug.Log("QuitUnity - Cheat");
            quitUnity();
        }
    }
}
