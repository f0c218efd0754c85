using UnityEngine;

public class UI_SpinObject : MonoBehaviour
{
    [SerializeField]
    private Vector3 rotateVector;

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime makes rotateVector degrees per second, frame-rate independent.
        this.transform.Rotate(Time.deltaTime * rotateVector);
    }
}
