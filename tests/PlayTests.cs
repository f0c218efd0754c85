/*
 * Covers pressure plates, dissolving objects, trigger sounds and the pause menu. A player is moved
 * onto a trigger zone with Hold, and then object activity, audio state, a material's dissolve
 * value and Time.timeScale are read. Each Hold already spends two frames, so later Run times add
 * to those frames.
 */
using UnityEngine;
using Xunit;

/// <summary>Pressure plates, dissolving platforms, sounds and the pause menu.</summary>
public class PlayTests : SceneTest
{
    /// <summary>
    /// The material float the tests read to follow a dissolve. An appear takes it from 1 down to
    /// -0.1, and a disappear takes it back to 1.
    /// </summary>
    const string Dissolve = "Vector1_68AA1398";

    /// <summary>
    /// A plate at (x, 0) with the object to show, extra objects and enter/leave sources. The caller
    /// sets any flags and then activates it.
    /// </summary>
    static Button_Trigger Plate(float x, GameObject makeAppear, params GameObject[] others)
    {
        Button_Trigger plate = Zone<Button_Trigger>(x, 0f);
        plate.makeAppear = makeAppear;
        plate.addtionalObjects = others;
        plate.enter = plate.gameObject.AddComponent<AudioSource>();
        plate.leave = plate.gameObject.AddComponent<AudioSource>();
        return plate;
    }

    [Fact]
    public void PlateShowsItsObjectsThenDissolvesThemOutWhenLeft()
    {
        Player();
        GameObject platform = Make("Platform");
        Appear_Object appear = platform.AddComponent<Appear_Object>();
        appear.renderer = platform.AddComponent<MeshRenderer>();
        GameObject bridge = Make("Bridge");
        Button_Trigger plate = Plate(5f, platform, bridge);
        plate.gameObject.SetActive(true);

        Hold("Player1_Horizontal", 1f);
        Assert.True(platform.activeSelf);
        Assert.True(bridge.activeSelf);
        Assert.True(plate.enter.isPlaying);
        Material material = appear.renderer.material;
        // The appear starts fully dissolved at 1 and reaches -0.1 in about half a second. At 0.25
        // s it is near the middle: 1 - 1.1 × 0.5 = 0.45.
        Assert.Equal(1f, material.GetFloat(Dissolve));
        Run(0.25f);
        Assert.Equal(0.5, material.GetFloat(Dissolve), 0.05);
        Run(0.3f);
        Assert.Equal(-0.1f, material.GetFloat(Dissolve));

        Hold("Player1_Horizontal", -1f);
        Assert.True(plate.leave.isPlaying);
        // Extra objects hide as soon as the player leaves, but the main object stays active while
        // it dissolves out.
        Assert.False(bridge.activeSelf);
        Assert.True(platform.activeSelf);
        Run(0.1f);
        // Dissolving out is faster, about 0.2 s: after 0.1 s the value is about -0.1 + 1.1 × 0.5 =
        // 0.45. At the end the object is deactivated.
        Assert.Equal(0.4, material.GetFloat(Dissolve), 0.05);
        Run(0.2f);
        Assert.Equal(1f, material.GetFloat(Dissolve));
        Assert.False(platform.activeSelf);
    }

    [Fact]
    public void PlateWithDisappearInsteadHidesOnEnterAndShowsOnLeave()
    {
        Player();
        GameObject wall = Make("Wall");
        Appear_Object appear = wall.AddComponent<Appear_Object>();
        appear.renderer = wall.AddComponent<MeshRenderer>();
        GameObject gate = Make("Gate");
        GameObject door = Make("Door");
        door.AddComponent<Appear_Object>().renderer = door.AddComponent<MeshRenderer>();
        Button_Trigger plate = Plate(-5f, wall, gate, door);
        plate.disapperInstead = true;
        wall.SetActive(true);
        gate.SetActive(true);
        door.SetActive(true);
        plate.gameObject.SetActive(true);

        Hold("Player1_Horizontal", -1f);
        // With disapperInstead, entering hides the main object and the extras at once, without
        // waiting for a dissolve.
        Assert.False(wall.activeSelf);
        Assert.False(gate.activeSelf);
        Assert.False(door.activeSelf);
        Hold("Player1_Horizontal", 1f);
        Assert.True(wall.activeSelf);
        Assert.True(gate.activeSelf);
        Assert.True(door.activeSelf);
        Run(0.6f);
        // Leaving shows them again, and the main object runs the normal appear to -0.1.
        Assert.Equal(-0.1f, appear.renderer.material.GetFloat(Dissolve));
    }

    [Fact]
    public void TriggerSoundPlaysForAPlayerAndAudioPlayPlaysItsSource()
    {
        Player();
        Trigger_Sound trigger = Zone<Trigger_Sound>(0f, 5f);
        AudioSource chime = trigger.gameObject.AddComponent<AudioSource>();
        trigger.gameObject.SetActive(true);
        Host.Step(Frame);
        // The sound waits for a player to enter the zone in front of it.
        Assert.False(chime.isPlaying);
        Hold("Player1_Vertical", -1f);
        Assert.True(chime.isPlaying);

        Audio_Play button = Make("Button").AddComponent<Audio_Play>();
        button.audioSource = button.gameObject.AddComponent<AudioSource>();
        button.play();
        Assert.True(button.audioSource.isPlaying);
    }

    [Fact]
    public void PauseTogglesTheMenuAndGivesBackTheEarlierTimeScale()
    {
        GameObject menu = Make("Menu");
        UI_PauseMenu pause = Make("Pause").AddComponent<UI_PauseMenu>();
        Host.SetField(pause, "menu", menu);
        pause.gameObject.SetActive(true);
        // A timeScale that is not 1, so the check shows that unpausing restores the earlier value
        // rather than resetting to 1.
        Time.timeScale = 0.5f;

        Input.Press("Player_Pause");
        Host.Step(Frame);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(menu.activeSelf);
        Input.Press("Player_Pause");
        Host.Step(Frame);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(menu.activeSelf);

        Input.Press("Player_Pause");
        Host.Step(Frame);
        // unpause ends the pause started by the key press in the same way as pressing the key
        // again.
        pause.unpause();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(menu.activeSelf);
    }
}
