/*
 * Checks interface behaviours by building each object inactive with Make, setting its fields
 * directly or by name through Host.SetField, activating it, then advancing frames with Run or
 * Host.Step before reading position, scale, colour, text or active state. Expected values come
 * from the curve that Curve builds: a curve with keys at 0, 0.5 and 1 second, sampled at those
 * times so each midpoint is known exactly. Timings are checked just short of and just past each
 * duration, because Run rounds seconds to whole 1/60 s frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Interface animation, fading, copied text, timed activation and menu nodes.</summary>
public class InterfaceTests : SceneTest
{
    /// <summary>
    /// Keys (0,0), (0.5,half) and (1,1). The default half of 0.5 puts the midpoint halfway, and
    /// Curve(0.8f) makes the half-time sample read 0.8 of the way.
    /// </summary>
    static AnimationCurve Curve(float half = 0.5f)
    {
        return new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, half), new Keyframe(1f, 1f));
    }

    /// <summary>
    /// Returns an inactive panel at local (x,y) with the default curve, so the caller can set its
    /// start point before enabling it.
    /// </summary>
    static UI_BasicAnimationMove Panel(float x, float y)
    {
        GameObject g = Make("Panel");
        g.AddComponent<RectTransform>().localPosition = new Vector3(x, y, 0f);
        UI_BasicAnimationMove move = g.AddComponent<UI_BasicAnimationMove>();
        move.animation1 = Curve();
        return move;
    }

    [Fact]
    public void MoveSlidesInFromStartPointAndBackOut()
    {
        UI_BasicAnimationMove move = Panel(0f, 0f);
        move.startPoint = new Vector3(-100f, 0f, 0f);
        move.gameObject.SetActive(true);
        RectTransform rect = move.GetComponent<RectTransform>();

        // Enabling moves the panel to startPoint at once, before any frame runs.
        Near(new Vector3(-100f, 0f, 0f), rect.localPosition);
        Run(0.5f);
        // At 0.5 s the curve reads 0.5, so x is halfway from -100 to the home position 0, which
        // gives -50.
        Assert.Equal(-50f, rect.localPosition.x, 2.0);
        Run(0.6f);
        Near(new Vector3(0f, 0f, 0f), rect.localPosition);
        // Sends the panel back from home to startPoint over the same one-second curve.
        move.basicMove(0);
        Run(1.1f);
        Near(new Vector3(-100f, 0f, 0f), rect.localPosition);
    }

    [Fact]
    public void RelativeMoveStartsOffsetSlidesOutOverTheOutTimeAndRunsBackwards()
    {
        UI_BasicAnimationMove move = Panel(10f, 10f);
        move.animation1 = Curve(0.8f);
        move.optionalTransitionTimeOut = 0.5f;
        Host.SetField(move, "relativeAnimation", true);
        Host.SetField(move, "relativeStartPoint", new Vector3(0f, -200f, 0f));
        move.gameObject.SetActive(true);
        Transform rect = move.transform;

        // The relative start is the home position (10,10) plus the offset (0,-200), which gives
        // (10,-190).
        Near(new Vector3(10f, -190f, 0f), rect.localPosition);
        Run(1.1f);
        Near(new Vector3(10f, 10f, 0f), rect.localPosition);

        move.relativeMove(0);
        Run(0.25f);
        // The out move uses optionalTransitionTimeOut, 0.5 s. At 0.25 s that is half its length,
        // where the curve reads 0.8, so y = 10 - 200 × 0.8 = -150.
        Assert.Equal(-150f, rect.localPosition.y, 6.0);
        Run(0.3f);
        Assert.Equal(-190f, rect.localPosition.y, 0.01);

        move.relativeMove(2);
        Run(0.5f);
        // Mode 2 also ends at the offset, but it runs over one second and goes through the curve
        // the other way. At 0.5 s it has covered only 1 - 0.8 = 0.2 of the offset: 10 - 40 = -30.
        Assert.Equal(-30f, rect.localPosition.y, 6.0);
        Run(0.6f);
        Assert.Equal(-190f, rect.localPosition.y, 0.01);
    }

    [Fact]
    public void ScaleGrowsOnEnableAndScalesOutToInactive()
    {
        GameObject g = Make("Badge");
        UI_BasicScaleAnimation scale = g.AddComponent<UI_BasicScaleAnimation>();
        scale.animation1 = Curve();
        scale.x = 2f;
        scale.y = 3f;
        scale.z = 0f;
        scale.optionalTransitionTimeOut = 0.5f;
        g.SetActive(true);

        Run(0.5f);
        // Growth starts from zero scale, so at the 0.5 s midpoint x and y are half of 2 and 3. z
        // stays 1 throughout, so a zero target leaves that axis alone.
        Near(new Vector3(1f, 1.5f, 1f), g.transform.localScale);
        Run(0.6f);
        Near(new Vector3(2f, 3f, 1f), g.transform.localScale);

        // Scaling out uses the 0.5 s out time and keeps the object active until the scale reaches
        // zero.
        scale.basicScale(0f);
        Run(0.25f);
        Assert.Equal(1f, g.transform.localScale.x, 0.1);
        Assert.True(g.activeSelf);
        Run(0.3f);
        Near(new Vector3(0f, 0f, 1f), g.transform.localScale);
        Assert.False(g.activeSelf);
    }

    [Fact]
    public void SpinTurnsByItsVectorEachSecond()
    {
        UI_SpinObject spin = Make("Spinner").AddComponent<UI_SpinObject>();
        Host.SetField(spin, "rotateVector", new Vector3(0f, 90f, 0f));
        spin.gameObject.SetActive(true);
        // 60 frames of 1/60 s turn the object by the full 90 degrees per second on y.
        Run(1f);
        Assert.Equal(90f, spin.transform.rotation.eulerAngles.y, 0.01);
    }

    [Fact]
    public void DisappearableStartsClearFadesInAndOutAndIgnoresOtherValues()
    {
        GameObject g = Make("Hint");
        UI_Disappearable hint = g.AddComponent<UI_Disappearable>();
        hint.t = g.AddComponent<Text>();
        hint.t.color = new Color(1f, 1f, 1f, 0.8f);
        hint.image = g.AddComponent<Image>();
        hint.image.color = new Color(1f, 1f, 1f, 0.6f);
        g.SetActive(true);
        // After one frame both alphas read zero, whatever alpha they were given. The given alphas,
        // 0.8 and 0.6, become the targets for a later fade-in.
        Host.Step(Frame);
        Assert.Equal(0f, hint.t.color.a);
        Assert.Equal(0f, hint.image.color.a);

        // A value other than 0 or 1 changes nothing: the alpha stays zero a second later.
        hint.triggerFade(7);
        Run(1f);
        Assert.Equal(0f, hint.t.color.a);
        hint.triggerFade(1);
        Run(1f);
        // Fading in takes about two seconds: after one second the text alpha is half of 0.8.
        Assert.Equal(0.4, hint.t.color.a, 0.02);
        Run(1.1f);
        Assert.Equal(0.8, hint.t.color.a, 0.02);
        Assert.Equal(0.6, hint.image.color.a, 0.02);

        hint.triggerFade(0);
        Run(0.5f);
        // Fading out takes about one second: after 0.5 s the image alpha is half of 0.6.
        Assert.Equal(0.3, hint.image.color.a, 0.02);
        Run(0.6f);
        Assert.Equal(0.0, hint.t.color.a, 0.02);
        Assert.Equal(0.0, hint.image.color.a, 0.02);
    }

    [Fact]
    public void CopyTextMirrorsItsSourceEachFrame()
    {
        Text source = Make("Source").AddComponent<Text>();
        source.text = "1:05.43";
        GameObject g = Make("Copy");
        Text copy = g.AddComponent<Text>();
        g.AddComponent<UI_CopyText>().mirrorThis = source;
        g.SetActive(true);

        Host.Step(Frame);
        // The copy follows its source every frame, not only at start, as the change below shows.
        Assert.Equal("1:05.43", copy.text);
        source.text = "0:59.99";
        Host.Step(Frame);
        Assert.Equal("0:59.99", copy.text);
    }

    [Fact]
    public void WakeSleepAwakeOnStartAndOnOnLoadSetObjectsActive()
    {
        GameObject woken = Make("Woken");
        GameObject slept = Make("Slept");
        slept.SetActive(true);
        GameObject early = Make("Early");
        GameObject loaded = Make("Loaded");
        GameObject g = Make("Timers");
        WakeObject wake = g.AddComponent<WakeObject>();
        wake.target = woken;
        wake.time = 1f;
        SleepObject sleep = g.AddComponent<SleepObject>();
        sleep.target = slept;
        sleep.time = 1f;
        Host.SetField(g.AddComponent<awakeOnStart>(), "needsAwake", new[] { early });
        g.AddComponent<OnOnLoad>().startUp = new[] { loaded };
        g.SetActive(true);

        // awakeOnStart activates its objects while the component is being enabled, before any
        // frame. OnOnLoad waits for the first frame.
        Assert.True(early.activeSelf);
        Assert.False(loaded.activeSelf);
        Host.Step(Frame);
        Assert.True(loaded.activeSelf);
        // 54 frames, just under the one-second time, so neither timer has fired yet.
        Run(0.9f);
        Assert.False(woken.activeSelf);
        Assert.True(slept.activeSelf);
        Run(0.2f);
        Assert.True(woken.activeSelf);
        Assert.False(slept.activeSelf);
        // Once fired, both timed components disable themselves.
        Assert.False(wake.enabled);
        Assert.False(sleep.enabled);
    }

    [Fact]
    public void MenuNodeMovesToItsNeighbourOrStays()
    {
        MenuNode Node(string name)
        {
            GameObject g = Make(name);
            // Selectable is added before MenuNode, so it is already on the object when the node is
            // added.
            g.AddComponent<Selectable>();
            MenuNode node = g.AddComponent<MenuNode>();
            g.SetActive(true);
            return node;
        }
        MenuNode play = Node("Play");
        MenuNode options = Node("Options");
        MenuNode quit = Node("Quit");
        Host.SetField(play, "down", options);
        Host.SetField(play, "right", quit);

        Assert.Same(options, play.moveToNextNode("down"));
        Assert.Same(quit, play.moveToNextNode("right"));
        // A direction with no neighbour returns the node itself, and so does a name with different
        // letter case ("Down").
        Assert.Same(play, play.moveToNextNode("up"));
        Assert.Same(play, play.moveToNextNode("Down"));
    }
}
