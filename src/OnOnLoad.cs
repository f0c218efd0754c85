using UnityEngine;

public class OnOnLoad : MonoBehaviour
{
    public GameObject[] startUp;
    // Start is called before the first frame update
    void Start()
    {
        // Activates every listed object once at start, regardless of how each was saved.
        foreach(GameObject g in startUp)
        {
            g.SetActive(true);
        }
    }

}
