/*
 * Button handler that quits the built application; the editor ignores Application.Quit.
 */
using UnityEngine;

public class QUIT_BUTTON : MonoBehaviour
{
    public void quit() {
        Application.Quit();
        Debug.Log("hi");
    }
}
