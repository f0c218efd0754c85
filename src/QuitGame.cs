using UnityEngine;

/// <summary>
/// Escape quits; Application.Quit does nothing in the editor.
/// </summary>
public class QuitGame : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            quit();
        }
    }

    void quit() {
        Debug.Log("Quit");
        Application.Quit();
    }
}
