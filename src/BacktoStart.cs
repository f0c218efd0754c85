using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Escape returns to build index 0 from any scene holding this component.
/// </summary>
public class BacktoStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            SceneManager.LoadScene(0);
        }
    }
}
