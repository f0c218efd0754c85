/*
 * Smoothly follows a target at the offset it had at Start. The camera holds its starting height
 * until the followed point rises to a threshold, and from then on tracks the target's height plus
 * a separate offset.
 */
using UnityEngine;
public class CameraFollowDrift : MonoBehaviour
{
    public float damping = 1f;
    public GameObject target;
    public float verticalMovementThreshhold;

    Vector3 offset;

    Vector3 originalPosition;

    public float alternateHeightOffset;
    // Use this for initialization
    void Start()
    {
        offset = transform.position - target.transform.position;
        originalPosition = transform.position;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        Vector3 destination = target.transform.position + offset;
        // The threshold is checked against the target's y plus the starting offset, not against
        // the target's own y.
        if (destination.y < verticalMovementThreshhold) {
            destination.y = originalPosition.y;
        } else {
            destination.y = target.transform.position.y + alternateHeightOffset;
        }
        // The lerp fraction is deltaTime times damping. With damping 1 at 60 fps it closes about
        // 1.7% of the gap each frame.
        Vector3 newPosition = Vector3.Lerp(transform.position, destination, Time.deltaTime * damping);
        transform.position = newPosition;
    }
}
