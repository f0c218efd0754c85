/*
 * These tests check the camera scripts by running frames on the host. Each test sets a script's
 * fields before activating its object, so Awake and Start already see them. It then steps frames
 * with Host.Step or Run and compares positions, rotations, viewports or culling masks with values
 * worked out by hand.
 */
using UnityEngine;
using Xunit;

/// <summary>Camera rigs and split-screen viewports.</summary>
public class CameraTests : SceneTest
{
    /// <summary>
    /// Activates what Make returns, for targets that must be live before the camera that follows
    /// them.
    /// </summary>
    static GameObject Shown(string name, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject g = Make(name, x, y, z);
        g.SetActive(true);
        return g;
    }

    [Fact]
    public void CameraControllerKeepsItsStartingOffset()
    {
        GameObject target = Shown("Target");
        cameraController rig = Make("Camera", 0f, 5f, -5f).AddComponent<cameraController>();
        rig.player = target;
        rig.gameObject.SetActive(true);
        // The first step sends Start while the target is still at the origin. The expected (3, 6,
        // -3) is the camera's starting (0, 5, -5) plus the target's new (3, 1, 2).
        Host.Step(Frame);

        target.transform.position = new Vector3(3f, 1f, 2f);
        Host.Step(Frame);
        Near(new Vector3(3f, 6f, -3f), rig.transform.position);
    }

    [Fact]
    public void DriftCameraKeepsItsHeightBelowTheThresholdAndFollowsAboveIt()
    {
        GameObject target = Shown("Target");
        CameraFollowDrift drift = Make("Camera", 0f, 5f, -5f).AddComponent<CameraFollowDrift>();
        drift.target = target;
        drift.verticalMovementThreshhold = 10f;
        drift.alternateHeightOffset = 2f;
        drift.gameObject.SetActive(true);
        Host.Step(Frame);

        target.transform.position = new Vector3(6f, 1f, 0f);
        Host.Step(Frame);
        // After one frame, x is 0.1, which is the 6-unit gap times one 1/60 s frame. Height stays
        // at 5 because the target's y of 1 is under the threshold of 10.
        Near(new Vector3(0.1f, 5f, -5f), drift.transform.position);
        Run(20f);
        Near(new Vector3(6f, 5f, -5f), drift.transform.position);

        target.transform.position = new Vector3(6f, 20f, 0f);
        Run(20f);
        // The target's y of 20 is above the threshold of 10, so the expected height is 20 plus the
        // alternateHeightOffset of 2, giving 22.
        Near(new Vector3(6f, 22f, -5f), drift.transform.position);
    }

    [Fact]
    public void ThirdPersonCameraDriftsToItsDestinationFacingItsFocusAndSnaps()
    {
        GameObject follower = Make("Camera");
        CameraFollowDrift_ThirdPerson follow = follower.AddComponent<CameraFollowDrift_ThirdPerson>();
        Host.SetField(follow, "CameraDestination", Shown("Destination", 0f, 6f, 0f));
        follow.CameraFocus = Shown("Focus", 6f, 0f, 0f);
        follower.SetActive(true);

        Host.Step(Frame);
        // One frame covers 6 × 1/60 = 0.1 of the 6-unit rise. Yaw is atan2(6, 0) = 90°, since the
        // focus lies along +x.
        Near(new Vector3(0f, 0.1f, 0f), follower.transform.position);
        Assert.Equal(90f, follower.transform.rotation.eulerAngles.y, 3);

        follow.snapToDestination();
        Near(new Vector3(0f, 6f, 0f), follower.transform.position);
        // From (0, 6, 0) to the focus, the offset is (6, -6, 0), so pitch is -atan2(-6, 6) = 45°,
        // looking down.
        Assert.Equal(45f, follower.transform.rotation.eulerAngles.x, 3);
    }

    [Fact]
    public void LookAtBasicAimsOnceAtStartAndWithoutATargetKeepsItsRotation()
    {
        GameObject target = Shown("Target", 10f, 0f, 10f);
        Camera_LookAtBasic aimed = Make("Aimed").AddComponent<Camera_LookAtBasic>();
        Host.SetField(aimed, "lookAtObject", target);
        aimed.gameObject.SetActive(true);
        Camera_LookAtBasic idle = Make("Idle").AddComponent<Camera_LookAtBasic>();
        idle.transform.rotation = Quaternion.Euler(new Vector3(0f, 30f, 0f));
        idle.gameObject.SetActive(true);

        Host.Step(Frame);
        // The target at (10, 0, 10) gives yaw atan2(10, 10) = 45°. After it moves to (-10, 0, 10),
        // yaw would be -45°, so an unchanged 45° shows the camera aims only at start.
        Assert.Equal(45f, aimed.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(30f, idle.transform.rotation.eulerAngles.y);
        target.transform.position = new Vector3(-10f, 0f, 10f);
        Host.Step(Frame);
        Assert.Equal(45f, aimed.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void SplitScreenViewportsForOneToFourPlayersAndTheirLayerMasks()
    {
        for (int n = 1; n <= 4; n++)
        {
            // Registers Player1 to Player4 as layers 8 to 11, since the host knows only the
            // built-in layers.
            LayerMask.layers["Player" + n] = 7 + n;
        }
        GameObject g = Make("Camera");
        Camera camera = g.AddComponent<Camera>();
        MultipleCameraSettings settings = g.AddComponent<MultipleCameraSettings>();
        g.SetActive(true);
        Assert.Same(camera, settings.getCamera());

        (int player, int total, Rect rect)[] layouts =
        {
            (1, 1, new Rect(0f, 0f, 1f, 1f)),
            (1, 2, new Rect(0f, 0.5f, 1f, 0.5f)), (2, 2, new Rect(0f, 0f, 1f, 0.5f)),
            (1, 3, new Rect(0f, 0.5f, 0.5f, 0.5f)), (2, 3, new Rect(0.5f, 0.5f, 0.5f, 0.5f)),
            (3, 3, new Rect(0.25f, 0f, 0.5f, 0.5f)), (3, 4, new Rect(0f, 0f, 0.5f, 0.5f)),
            (4, 4, new Rect(0.5f, 0f, 0.5f, 0.5f))
        };
        // Viewport rects start at the bottom left. With two players, player 1 gets the top half;
        // with three, two share the top and the third is centred below.
        foreach ((int player, int total, Rect rect) in layouts)
        {
            settings.setCamera(player, total);
            Assert.Equal(rect, camera.rect);
            // Each mask is a fixed 311 plus the player's own layer bit. For example, player 2 on
            // layer 9 gives 311 + 512 = 823.
            Assert.Equal(311 + (1 << (7 + player)), camera.cullingMask);
        }
        // Repeating (4, 4) must still give 311 + 2048 = 2359. This shows each call rebuilds the
        // mask instead of adding bits to the previous one.
        settings.setCamera(4, 4);
        Assert.Equal(311 + (1 << 11), camera.cullingMask);
    }
}
