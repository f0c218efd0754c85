using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as a scene would and runs them on the stand-in's frame loop.</summary>
public abstract class SceneTest
{
    protected const float Frame = 1f / 60f;

    protected SceneTest()
    {
        Host.Reset();
    }

    /// <summary>An inactive object: the test adds components, sets their fields, then activates it.</summary>
    protected static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.SetActive(false);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            Host.Step(Frame);
        }
    }

    /// <summary>Holds an axis for some frames, then lets it go for one.</summary>
    protected static void Hold(string axis, float value, int frames = 1)
    {
        Input.SetAxis(axis, value);
        Run(frames * Frame);
        Input.SetAxis(axis, 0f);
        Host.Step(Frame);
    }

    protected static PlayerMovement Player(int number = 1, float x = 0f, float z = 0f)
    {
        GameObject g = Make("Player" + number, x, 0f, z, "Player");
        g.AddComponent<Rigidbody>();
        g.AddComponent<Collider>();
        PlayerMovement player = g.AddComponent<PlayerMovement>();
        player.playerNumber = number;
        player.playerMesh = Make("Mesh").transform;
        player.movementSound = g.AddComponent<AudioSource>();
        g.SetActive(true);
        return player;
    }

    /// <summary>A trigger box holding the behaviour T; the caller activates it.</summary>
    protected static T Zone<T>(float x, float z) where T : MonoBehaviour, new()
    {
        GameObject g = Make(typeof(T).Name, x, 0f, z);
        g.AddComponent<Collider>().isTrigger = true;
        return g.AddComponent<T>();
    }

    protected static LevelManager Level(float levelTimer, float countdown = 3f)
    {
        GameObject g = Make("LevelManager");
        LevelManager level = g.AddComponent<LevelManager>();
        level.timerText = Make("Timer").AddComponent<Text>();
        level.countDown = new[] { Make("Go"), Make("1"), Make("2"), Make("3") };
        level.startOverUI = Make("StartOver");
        level.completeUI = Make("Complete");
        level.levelTimer = levelTimer;
        level.countdown = countdown;
        g.SetActive(true);
        return level;
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}
