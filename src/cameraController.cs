using UnityEngine;

/// <summary>
/// Rigidly follows player at its starting offset, with no smoothing.
/// </summary>
public class cameraController : MonoBehaviour
{
    public GameObject player;

    Vector3 offset;

    // Use this for initialization
    void Start () {
        // The offset is captured once, so the camera must be placed in the scene beforehand.
        offset = transform.position - player.transform.position;
    }

    // Update is called once per frame
    void LateUpdate () {
        transform.position = player.transform.position + offset;
    }
}
