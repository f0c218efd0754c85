using UnityEngine;

/// <summary>
/// Deactivates target once time seconds have elapsed, then disables itself.
/// </summary>
public class SleepObject : MonoBehaviour
{
    [SerializeField]
    float timer;
    public GameObject target;
    public float time;

    // Start is called before the first frame update
    void Start()
    {
        timer = time;
    }

    // Update is called once per frame
    void Update()
    {
        // The check comes before the subtraction, so the deactivation happens one frame after the
        // timer goes negative.
        if(timer < 0) {
            target.SetActive(false);
            this.enabled = false;
        }

        timer -= Time.deltaTime;
    }
}
