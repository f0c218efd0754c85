/*
 * Eases the camera toward a destination object every LateUpdate while keeping it aimed at a focus
 * object. It also offers an instant snap, which respawnPlayer in PlayerMovement uses.
 * snapToDestination_NextFrame puts that snap off by one frame through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class CameraFollowDrift_ThirdPerson : MonoBehaviour
{
    public float damping = 1f;

    [SerializeField]
    private GameObject CameraDestination;
    public GameObject CameraFocus;
    Vector3 offset;

    bool snapNextFrame = false;
    bool nextNextFrame = false;

    void Start()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {
        //lerp to cameraDestination
        Vector3 destination = CameraDestination.transform.position;
        // A fraction of deltaTime times damping moves a share of the remaining distance each
        // frame, so the motion slows as the camera nears the destination.
        Vector3 newPosition = Vector3.Lerp(transform.position, destination, Time.deltaTime * damping);
        transform.position = newPosition;
        transform.LookAt(CameraFocus.transform.position);

    }

    public void snapToDestination()
    {
        Debug.Log("Camera Snap");
        transform.position = CameraDestination.transform.position;
        transform.LookAt(CameraFocus.transform.position);
    }

    public void snapToDestination_NextFrame()
    {
        snapNextFrame = true;
        Debug.Log("Camera Snap - Next Frame");
        StartCoroutine(nextFrame());
    }

    IEnumerator nextFrame()
    {
        // Unity treats a yielded plain value like null, so the snap runs on the following frame.
        yield return 10;

        snapToDestination();
    }
}
