using UnityEngine;

/// <summary>
/// Holds a HealthBar reference only; Start does nothing.
/// </summary>
public class GameHandler : MonoBehaviour
{
    [SerializeField]
    private HealthBar healthBar;

    // Start is called before the first frame update
    void Start()
    {
        
    }

}
