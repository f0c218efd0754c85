using UnityEngine;

/// <summary>
/// Scales bar on x by the fraction of level time left.
/// </summary>
public class HealthBar : MonoBehaviour
{
    public LevelManager level;

    private float timerMax;

    public Transform bar;
    // Start is called before the first frame update
    void Start()
    {
        // Failures are swallowed; Update retries by searching for the level.
        try
        {
            timerMax = level.levelTimer;
        }
        catch
        {
        }
    }

    // Update is called once per frame
    void Update()
    {
        try
        {
            if (level == null)
            {
                level = FindObjectOfType<LevelManager>();
                timerMax = level.levelTimer;
            }
            // A timerMax of zero gives an infinite or NaN scale.
            bar.localScale = new Vector3(level.levelTimer/timerMax, 1f);
        }
        catch { 
        }
    }
}
