using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies mirrorThis text every frame after Update has run.
/// </summary>
public class UI_CopyText : MonoBehaviour
{
    public Text mirrorThis;
    private Text selfText;
    //use this to mirror text in two different places in scene
    void Start()
    { 
        selfText = GetComponent<Text>();
    }

    void LateUpdate()
    {
        selfText.text = mirrorThis.text;
    }
}
