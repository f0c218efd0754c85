using UnityEngine;

public class awakeOnStart : MonoBehaviour
{
    [SerializeField]
    GameObject[] needsAwake;

    void Awake()
    {

        // Activates each GameObject listed in needsAwake when this component's Awake runs.
        foreach (GameObject go in needsAwake) {
            go.SetActive(true);
        }
            
    }
}
