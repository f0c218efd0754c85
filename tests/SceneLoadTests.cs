/*
 * Checks scene loading, quitting, keeping objects across loads and fading. The constructor gives a
 * three-scene build list, Shown adds an already active behaviour whose methods the checks call or
 * whose per-frame input handling they rely on, and Active reads the build index. A requested load
 * only shows after a frame step, so each request is followed by Host.Step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Loading scenes, keeping objects across loads, fading, and quitting.</summary>
public class SceneLoadTests : SceneTest
{
    public SceneLoadTests()
    {
        // The order sets the build indices: Menu 0, Level1 1, Level2 2. It runs after the
        // SceneTest constructor has called Host.Reset.
        SceneManager.scenes = new[] { "Menu", "Level1", "Level2" };
    }

    static T Shown<T>() where T : MonoBehaviour, new()
    {
        T behaviour = Make(typeof(T).Name).AddComponent<T>();
        behaviour.gameObject.SetActive(true);
        return behaviour;
    }

    static int Active()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }

    [Fact]
    public void MainMenuPlaysTheNextSceneAndQuits()
    {
        // PlayGame loads the next index after the current one, 0 to 1.
        Shown<MainMenu>().PlayGame();
        Host.Step(Frame);
        Assert.Equal(1, Active());
        Shown<MainMenu>().QuitGame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void BasicFunctionsLoadByNameIndexReloadDelayAndNextSceneWrapping()
    {
        List<string> loads = new List<string>();
        // Records each loaded scene's name in load order.
        SceneManager.onLoad = scene => loads.Add(scene.name);

        Shown<UI_BasicFunctions>().loadSceneAsync("Level2");
        Host.Step(Frame);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        Shown<UI_BasicFunctions>().loadSceneAsync(1);
        Host.Step(Frame);
        Shown<UI_BasicFunctions>().loadSceneAsyncReload();
        Host.Step(Frame);
        // Loading by index 1 gives Level1, and reloading the active scene records Level1 again.
        Assert.Equal(new[] { "Level2", "Level1", "Level1" }, loads);

        Shown<UI_BasicFunctions>().loadSceneAsyncDelay_NextScene();
        Host.Step(Frame);
        Assert.Equal(2, Active());
        Shown<UI_BasicFunctions>().loadSceneAsyncDelay_NextScene();
        Host.Step(Frame);
        // From index 2, the last of three scenes, the next scene wraps to 0.
        Assert.Equal(0, Active());

        UI_BasicFunctions delayed = Shown<UI_BasicFunctions>();
        Host.SetField(delayed, "asyncDelayValue", 1f);
        delayed.loadSceneAsyncDelay("Level1");
        // With a one-second delay the load has not happened after 0.9 s but has after 1.1 s.
        Run(0.9f);
        Assert.Equal(0, Active());
        Run(0.2f);
        Assert.Equal(1, Active());

        Shown<UI_BasicFunctions>().quitUnity();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EscapeGoesBackToTheFirstScene()
    {
        SceneManager.LoadScene(2);
        Host.Step(Frame);
        Shown<BacktoStart>();
        Host.Step(Frame);
        // A frame without Escape leaves scene 2 active.
        Assert.Equal(2, Active());
        Input.Press(KeyCode.Escape);
        Host.Step(Frame);
        Assert.Equal(0, Active());
    }

    [Fact]
    public void EscapeCheatButtonAndQuitButtonsQuit()
    {
        Shown<QuitGame>();
        Shown<QuitUnity>();
        Host.Step(Frame);
        // No quit is requested until a key or button is pressed.
        Assert.False(Application.quitRequested);
        Input.Press(KeyCode.Escape);
        Host.Step(Frame);
        Assert.True(Application.quitRequested);

        // The flag stays set once raised, so each check clears it first.
        Application.quitRequested = false;
        Input.Press("QuitCheat");
        Host.Step(Frame);
        Assert.True(Application.quitRequested);

        Application.quitRequested = false;
        Shown<QuitUnity>().quitUnity();
        Assert.True(Application.quitRequested);

        Application.quitRequested = false;
        Shown<QUIT_BUTTON>().quit();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void DontDestroyOutlivesALoadAndASecondCopyDestroysItself()
    {
        GameObject Music()
        {
            GameObject g = Make("Music", tag: "Music");
            g.AddComponent<DontDestroy>().objectTag = "Music";
            g.SetActive(true);
            return g;
        }
        GameObject first = Music();
        // Each load makes a fresh Music object carrying the same tag.
        SceneManager.onLoad = scene => Music();

        SceneManager.LoadScene(1);
        Host.Step(Frame);
        // The second frame gives the new copy time to find the first one by tag and remove itself,
        // leaving only the first.
        Host.Step(Frame);
        Assert.Equal(new[] { first }, GameObject.FindGameObjectsWithTag("Music"));
    }

    [Fact]
    public void FadeInHidesTheOverlayAndFadeOutLoadsItsScene()
    {
        GameObject overlay = Make("Black");
        Image black = overlay.AddComponent<Image>();
        UI_Fade fade = Make("Fade").AddComponent<UI_Fade>();
        Host.SetField(fade, "black", black);
        fade.imageObject = overlay;
        overlay.SetActive(true);
        fade.gameObject.SetActive(true);

        Run(0.5f);
        // Enabling fades the overlay out over about one second, then deactivates it.
        Assert.Equal(0.5, black.color.a, 0.05);
        Run(0.6f);
        Assert.False(overlay.activeSelf);

        fade.fadeOutToScene(2);
        // Fading out reactivates the overlay at once.
        Assert.True(overlay.activeSelf);
        Run(1.5f);
        Assert.Equal(0.5, black.color.a, 0.05);
        // The fade-out takes about three seconds, half done at 1.5 s, and the scene loads only
        // after it finishes.
        Assert.Equal(0, Active());
        Run(1.6f);
        Assert.Equal(2, Active());
    }
}
