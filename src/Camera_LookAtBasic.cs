using UnityEngine;

/// <summary>
/// Aims once at Start only; later movement of the target is not followed.
/// </summary>
public class Camera_LookAtBasic : MonoBehaviour
{
    [SerializeField]
    GameObject lookAtObject;
    // Start is called before the first frame update
    void Start()
    {
        if (lookAtObject != null)
        {
            transform.LookAt(lookAtObject.transform);
        }
    }
}
