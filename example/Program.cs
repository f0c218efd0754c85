// The host's part: builds one level from the real scripts on the engine stand-in, as its scene would,
// and plays it from commands typed on standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each frame is 1/60 s (about 0.0167 s), so "wait 1" runs 60 frames.
/// </summary>
static class Program
{
    const float Frame = 1f / 60f;
    /// <summary>
    /// Holds every object built by make, in creation order. Main activates all of them except the
    /// hidden ones once the fields are set.
    /// </summary>
    static readonly List<GameObject> scene = new List<GameObject>();

    /// <summary>Built inactive; the scene is activated once its fields are set.</summary>
    static GameObject make(string name, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject g = new GameObject(name);
        // The object is made inactive before any component is added. AddComponent on an active
        // object sends Awake and OnEnable at once, which would happen before Main sets the fields.
        g.SetActive(false);
        g.transform.position = new Vector3(x, y, z);
        scene.Add(g);
        return g;
    }

    static T zone<T>(float x, float z) where T : MonoBehaviour, new()
    {
        GameObject g = make(typeof(T).Name, x, 0f, z);
        // This is a 1×1×1 trigger box at (x, 0, z). The host tells its behaviours when a collider
        // on an object with a Rigidbody starts or stops overlapping it.
        g.AddComponent<Collider>().isTrigger = true;
        return g.AddComponent<T>();
    }

    static void run(float seconds)
    {
        // The frame count is seconds divided by Frame, rounded. For example, 0.5 gives 30 steps,
        // 0.01 gives round(0.6) = 1, and zero or a negative number gives none.
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            Host.Step(Frame);
        }
    }

    /// <summary>As a key press: the axis is held for one frame, then let go.</summary>
    static void press(string axis, float value)
    {
        Input.SetAxis(axis, value);
        Host.Step(Frame);
        // The axis goes back to 0 for a second step so the scripts see the release. Each move
        // command therefore costs two frames.
        Input.SetAxis(axis, 0f);
        Host.Step(Frame);
    }

    static void Main()
    {
        GameObject player = make("Player");
        player.tag = "Player";
        // Without this Rigidbody, the host's trigger check skips the player, and neither zone
        // would ever fire.
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.playerNumber = 1;
        movement.distance = 5f;
        movement.playerMesh = make("PlayerMesh").transform;
        movement.movementSound = player.AddComponent<AudioSource>();

        GameObject camera = make("Camera", 0f, 10f, -10f);
        camera.AddComponent<Camera>();
        CameraFollowDrift_ThirdPerson follow = camera.AddComponent<CameraFollowDrift_ThirdPerson>();
        // SetField works by reflection, so this works even though the field may not be public.
        Host.SetField(follow, "CameraDestination", make("CameraDestination", 0f, 10f, -10f));
        follow.CameraFocus = player;
        movement.cameraFollow = follow;

        zone<EndZone>(5f, 10f);
        zone<RespawnZone>(-5f, 0f);

        LevelManager level = make("LevelManager").AddComponent<LevelManager>();
        level.timerText = make("TimerText").AddComponent<Text>();
        level.countDown = new[] { make("Go"), make("1"), make("2"), make("3") };
        level.startOverUI = make("StartOverUI");
        level.completeUI = make("CompleteUI");
        level.levelTimer = 20f;

        HealthBar health = make("HealthBar").AddComponent<HealthBar>();
        health.bar = make("Bar").transform;

        GameObject menu = make("PauseMenu");
        Host.SetField(make("Pause").AddComponent<UI_PauseMenu>(), "menu", menu);
        make("Quit").AddComponent<QuitGame>();

        // These objects stay inactive at launch. After each command, they are listed by name while
        // active.
        GameObject[] hidden = level.countDown.Concat(new[] { level.startOverUI, level.completeUI, menu }).ToArray();
        foreach (GameObject g in scene.Except(hidden))
        {
            g.SetActive(true);
        }

        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so extra spaces do no harm. A blank line gives no words,
            // so FirstOrDefault gives null and the usage text is printed.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case "up": press("Player1_Vertical", -1f); break;
                case "down": press("Player1_Vertical", 1f); break;
                case "left": press("Player1_Horizontal", -1f); break;
                case "right": press("Player1_Horizontal", 1f); break;
                // This case matches only "wait" followed by exactly one number, read with a dot as
                // the decimal mark in any system culture. Anything else falls through to the usage
                // text.
                case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                    run(seconds);
                    break;
                // The button counts as down for this one step only, because Host.Step clears
                // pressed buttons at its end.
                case "pause": Input.Press("Player_Pause"); Host.Step(Frame); break;
                case "escape": Input.Press(KeyCode.Escape); Host.Step(Frame); break;
                default:
                    Console.WriteLine("usage: up | down | left | right | wait SECONDS | pause | escape");
                    continue;
            }
            Vector3 p = player.transform.position;
            IEnumerable<string> showing = hidden.Where(g => g.activeSelf).Select(g => g.name);
            Console.WriteLine(FormattableString.Invariant(
                $"player ({p.x}, {p.y}, {p.z}) | timer {level.timerText.text} | health {health.bar.localScale.x:0.00} | showing: {string.Join(", ", showing)}"));
        }
    }
}
