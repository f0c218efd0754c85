/*
 * Drives one level through input axes, trigger zones and a LevelManager made by the SceneTest
 * helpers. Hold sets an axis, runs its frames, then releases it and steps one more frame, so each
 * assertion sees a finished press. A LevelManager runs its countdown first, for three seconds by
 * default, and players only move after it. The end zone far from every player keeps the level from
 * ending while the other behaviour is checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One level: moving, respawning, the countdown, winning and losing, the health bar.</summary>
public class LevelTests : SceneTest
{
    [Fact]
    public void PlayerStepsOncePerPressInEachDirectionOnItsOwnAxes()
    {
        PlayerMovement player = Player();
        Transform body = player.transform;

        // Holding for five frames moves one step of 5 units, the same as a one-frame press.
        // Vertical -1 moves toward +z and turns the mesh to 180 degrees.
        Hold("Player1_Vertical", -1f, 5);
        Near(new Vector3(0f, 0f, 5f), body.position);
        Assert.Equal(180f, player.playerMesh.rotation.eulerAngles.y);
        Assert.True(player.movementSound.isPlaying);

        Hold("Player1_Vertical", 1f);
        Near(new Vector3(0f, 0f, 0f), body.position);
        Assert.Equal(0f, player.playerMesh.rotation.eulerAngles.y);

        Hold("Player1_Horizontal", -1f, 5);
        Near(new Vector3(-5f, 0f, 0f), body.position);
        Assert.Equal(90f, player.playerMesh.rotation.eulerAngles.y);

        Hold("Player1_Horizontal", 1f);
        Near(new Vector3(0f, 0f, 0f), body.position);
        Assert.Equal(270f, player.playerMesh.rotation.eulerAngles.y);

        // Player 2's axes leave player 1 where it is.
        Hold("Player2_Vertical", -1f);
        Hold("Player2_Horizontal", 1f);
        Near(new Vector3(0f, 0f, 0f), body.position);
    }

    [Fact]
    public void RespawnZoneSendsAPlayerBackAndSnapsItsCameraButIgnoresOtherObjects()
    {
        PlayerMovement player = Player();
        GameObject destination = Make("Destination", 0f, 10f, -10f);
        GameObject camera = Make("Camera", 0f, 0f, -40f);
        CameraFollowDrift_ThirdPerson follow = camera.AddComponent<CameraFollowDrift_ThirdPerson>();
        Host.SetField(follow, "CameraDestination", destination);
        follow.CameraFocus = player.gameObject;
        camera.SetActive(true);
        player.cameraFollow = follow;
        RespawnZone zone = Zone<RespawnZone>(5f, 0f);
        zone.respawn = zone.gameObject.AddComponent<AudioSource>();
        zone.gameObject.SetActive(true);
        GameObject crate = Make("Crate", 5f, 0f, 0f);
        crate.AddComponent<Rigidbody>();
        crate.AddComponent<Collider>();
        crate.SetActive(true);

        Run(0.5f);
        // A non-player rigidbody that sits in the zone for half a second is neither moved nor
        // makes the zone play its sound.
        Near(new Vector3(5f, 0f, 0f), crate.transform.position);
        Assert.False(zone.respawn.isPlaying);

        Input.SetAxis("Player1_Horizontal", 1f);
        Host.Step(Frame);
        // The move happens on the frame the axis is pressed, which puts the player inside the zone
        // at x = 5.
        Near(new Vector3(5f, 0f, 0f), player.transform.position);
        Input.SetAxis("Player1_Horizontal", 0f);
        Host.Step(Frame);
        // On the next frame the zone returns the player to its start at the origin. The camera is
        // not yet at the destination on that frame; it lands there one frame later.
        Near(new Vector3(0f, 0f, 0f), player.transform.position);
        Assert.True(zone.respawn.isPlaying);
        Assert.NotEqual(10f, camera.transform.position.y, 2);
        Host.Step(Frame);
        Near(destination.transform.position, camera.transform.position);
    }

    [Fact]
    public void CountdownShowsEachDigitWithPlayersFrozenThenTheTimerRuns()
    {
        PlayerMovement player = Player();
        LevelManager level = Level(20f);
        Zone<EndZone>(50f, 50f).gameObject.SetActive(true);

        // countDown holds Go, 1, 2, 3 at indices 0 to 3, so the string lists the indices that are
        // active, "3" meaning only the 3 is showing.
        string Showing() => string.Concat(level.countDown.Select((g, i) => g.activeSelf ? i.ToString() : ""));
        Run(0.5f);
        Assert.Equal("3", Showing());
        Assert.False(player.enabled);
        Hold("Player1_Vertical", -1f);
        Near(new Vector3(0f, 0f, 0f), player.transform.position);
        Run(1f);
        Assert.Equal("2", Showing());
        Run(1f);
        Assert.Equal("1", Showing());
        Run(1f);
        Assert.Equal("0", Showing());
        Assert.True(player.enabled);

        Run(1f);
        // The timer starts when Go appears at 3 s, so at 4.5 s, 1.5 s have passed and 20 - 1.5 =
        // 18.5 reads "0:18.".
        Assert.StartsWith("0:18.", level.timerText.text);
        Hold("Player1_Vertical", -1f);
        Near(new Vector3(0f, 0f, 5f), player.transform.position);
    }

    [Fact]
    public void TimerTextReadsMinutesSecondsAndHundredths()
    {
        // A countdown of 0 lets the timer text appear after a single frame.
        LevelManager level = Level(65.437f, 0f);
        Zone<EndZone>(50f, 50f).gameObject.SetActive(true);
        Host.Step(Frame);
        // Minutes are not padded, seconds are padded to two digits, and hundredths follow the dot.
        Assert.Equal("1:05.43", level.timerText.text);
    }

    [Fact]
    public void EveryEndZoneHoldingAPlayerWinsAndStopsTheTimer()
    {
        PlayerMovement first = Player(1);
        PlayerMovement second = Player(2, 20f);
        LevelManager level = Level(6f);
        EndZone near = Zone<EndZone>(0f, 5f);
        near.enter = near.gameObject.AddComponent<AudioSource>();
        near.leave = near.gameObject.AddComponent<AudioSource>();
        near.gameObject.SetActive(true);
        Zone<EndZone>(20f, 5f).gameObject.SetActive(true);
        // 3.5 s clears the three-second countdown so that both players can move.
        Run(3.5f);

        Hold("Player1_Vertical", -1f);
        Assert.True(near.triggered);
        Assert.True(near.enter.isPlaying);
        Hold("Player1_Vertical", 1f);
        Assert.False(near.triggered);
        Assert.True(near.leave.isPlaying);
        // One player in its zone is not enough; the level needs every end zone to hold a player.
        Assert.False(level.completeUI.activeSelf);

        Hold("Player1_Vertical", -1f);
        Hold("Player2_Vertical", -1f);
        Assert.True(level.completeUI.activeSelf);
        Assert.False(first.enabled);
        Assert.False(second.enabled);
        string stopped = level.timerText.text;
        // Six more seconds would use up the whole six-second timer, yet the text stays the same
        // and the lose screen stays hidden.
        Run(6f);
        Assert.Equal(stopped, level.timerText.text);
        Assert.False(level.startOverUI.activeSelf);
    }

    [Fact]
    public void RunningOutOfTimeLosesAndFreezesPlayers()
    {
        PlayerMovement player = Player();
        LevelManager level = Level(2f);
        Zone<EndZone>(0f, 5f).gameObject.SetActive(true);

        Run(5.5f);
        // The two-second timer runs from 3 s to 5 s and stops at zero instead of going negative.
        Assert.Equal("0:00.00", level.timerText.text);
        Assert.True(level.startOverUI.activeSelf);
        Assert.False(level.completeUI.activeSelf);
        Assert.False(player.enabled);
        Hold("Player1_Vertical", -1f);
        Near(new Vector3(0f, 0f, 0f), player.transform.position);
    }

    [Fact]
    public void HealthBarScalesByTimeLeftAndFindsTheLevelItself()
    {
        LevelManager level = Level(4f);
        Zone<EndZone>(50f, 50f).gameObject.SetActive(true);
        HealthBar given = Make("Given").AddComponent<HealthBar>();
        given.level = level;
        given.bar = Make("Bar").transform;
        given.gameObject.SetActive(true);
        HealthBar found = Make("Found").AddComponent<HealthBar>();
        found.bar = Make("Bar").transform;
        found.gameObject.SetActive(true);

        Run(5f);
        // At 5 s the timer has run 2 of its 4 s, so half is left and the bar's x scale is 0.5.
        Assert.Equal(0.5f, given.bar.localScale.x, 1);
        Assert.Equal(0.5f, found.bar.localScale.x, 1);
        // With no level assigned, the bar finds the LevelManager itself.
        Assert.Same(level, found.level);
    }

    [Fact]
    public void PausingAfterTheCountdownKeepsTheLevelRunning()
    {
        LevelManager level = Level(20f);
        Zone<EndZone>(50f, 50f).gameObject.SetActive(true);
        GameObject menu = Make("Menu");
        UI_PauseMenu pause = Make("Pause").AddComponent<UI_PauseMenu>();
        Host.SetField(pause, "menu", menu);
        pause.gameObject.SetActive(true);
        Run(4f);

        Input.Press("Player_Pause");
        Host.Step(Frame);
        Assert.Equal(0f, Time.timeScale);
        Run(1f);
        // Four seconds leave the timer at 19. During one more second at timeScale 0 it still falls
        // to 18, so the level timer does not stop when paused.
        Assert.Equal(18f, level.levelTimer, 1);
        Assert.StartsWith("0:18.", level.timerText.text);
        Assert.False(level.startOverUI.activeSelf);
    }
}
