using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only holds button colours and a fade time; nothing here uses them.
/// </summary>
public class UI_ColorController : MonoBehaviour
{
    public Color buttonNormal;
    public Color buttonHover;
    public Color buttonPressed;
    public Color buttonDisabled;
    public float fadeDuration;

    // Start is called before the first frame update
    void Start()
    {
    }
}
