// A stand-in for the Unity engine, not the engine itself: the frame loop that runs the scripts in src/,
// with time, input, logging, quitting, layers and scene loading, as far as those scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>HOST: what the engine and the scene do around the scripts.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static HashSet<(Collider trigger, Collider other)> touching = new HashSet<(Collider, Collider)>();
        static int frame;

        /// <summary>HOST: empties the world and puts time, input, quitting and scenes back as at launch.</summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            destroyed.Clear();
            touching.Clear();
            Input.Reset();
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Time.unscaledDeltaTime = 0f;
            Application.quitRequested = false;
            SceneManager.Reset();
        }

        /// <summary>HOST: sets a field as the scene would, private [SerializeField] ones included.</summary>
        public static void SetField(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>HOST: steps one frame of the given number of seconds.</summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            broadcast("Start");
            checkTriggers();
            broadcast("Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (coroutines.Contains(c) && c.frame < frame && (c.wait == null || c.wait.predicate()))
                {
                    advance(c);
                }
            }
            broadcast("LateUpdate");
            foreach (GameObject g in destroyed.ToList())
            {
                remove(g);
            }
            destroyed.Clear();
            SceneManager.finishLoad();
            Input.Release();
        }

        internal static void remove(GameObject g)
        {
            g.SetActive(false);
            objects.Remove(g);
        }

        internal static void wake(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                send(b, "Awake");
            }
            if (b.enabled)
            {
                send(b, "OnEnable");
            }
        }

        /// <summary>Runs a coroutine up to its next yield; it resumes in a later frame.</summary>
        internal static void advance(Coroutine c)
        {
            c.frame = frame;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                more = false;
            }
            if (more)
            {
                c.wait = c.routine.Current as WaitUntil;
            }
            else
            {
                coroutines.Remove(c);
            }
        }

        /// <summary>Start goes once to each behaviour before its first Update; all go to active, enabled ones.</summary>
        static void broadcast(string message)
        {
            bool isStart = message == "Start";
            foreach (MonoBehaviour b in objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (!b.enabled || !b.gameObject.activeSelf || b.started == isStart)
                {
                    continue;
                }
                b.started = true;
                send(b, message);
            }
        }

        /// <summary>A trigger box and a box on an object with a Rigidbody: enter when they begin to overlap, exit when they end.</summary>
        static void checkTriggers()
        {
            List<Collider> colliders = objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<Collider>().ToList();
            HashSet<(Collider trigger, Collider other)> now = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (Collider other in colliders)
                {
                    if (other != trigger && other.GetComponent<Rigidbody>() != null && trigger.overlaps(other))
                    {
                        now.Add((trigger, other));
                    }
                }
            }
            foreach ((Collider trigger, Collider other) in now.Except(touching).ToList())
            {
                sendAll(trigger.gameObject, "OnTriggerEnter", other);
            }
            foreach ((Collider trigger, Collider other) in touching.Except(now).ToList())
            {
                sendAll(trigger.gameObject, "OnTriggerExit", other);
            }
            touching = now;
        }

        static void sendAll(GameObject g, string message, Collider other)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                send(b, message, other);
            }
        }

        /// <summary>Calls a message found by name, private or public; what it throws is written out and the frame goes on.</summary>
        static void send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        /// <summary>This frame's seconds times timeScale.</summary>
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<object> down = new HashSet<object>();

        public static float GetAxisRaw(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return down.Contains(buttonName);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        /// <summary>HOST: the axis keeps this value until it is set again.</summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>HOST: a button name or a KeyCode is down for the next frame only.</summary>
        public static void Press(object buttonOrKey)
        {
            down.Add(buttonOrKey);
        }

        internal static void Release()
        {
            down.Clear();
        }

        internal static void Reset()
        {
            down.Clear();
            axes.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>HOST: true once the game asked to quit.</summary>
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public struct LayerMask
    {
        /// <summary>HOST: the engine's built-in layers; the project adds its own.</summary>
        public static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            ["Default"] = 0, ["TransparentFX"] = 1, ["Ignore Raycast"] = 2, ["Water"] = 4, ["UI"] = 5
        };

        public static int NameToLayer(string layerName)
        {
            return layers.TryGetValue(layerName, out int layer) ? layer : -1;
        }
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
        internal int sceneIndex;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>HOST: the names of the scenes in the build, by build index.</summary>
        public static string[] scenes = { "Scene0" };
        /// <summary>HOST: fills a scene when it loads.</summary>
        public static Action<Scene> onLoad;
        static int active;
        static AsyncOperation pending;

        public static int sceneCountInBuildSettings { get { return scenes.Length; } }

        public static Scene GetActiveScene()
        {
            return new Scene { name = scenes[active], buildIndex = active };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadSceneAsync(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(Array.IndexOf(scenes, sceneName));
        }

        /// <summary>The load is carried out at the end of the frame.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Length)
            {
                throw new ArgumentException("Scene " + sceneBuildIndex + " is not in the build");
            }
            pending = new AsyncOperation { sceneIndex = sceneBuildIndex };
            return pending;
        }

        /// <summary>Every object not kept on load goes, the scene changes and is filled.</summary>
        internal static void finishLoad()
        {
            AsyncOperation operation = pending;
            if (operation == null)
            {
                return;
            }
            pending = null;
            foreach (GameObject g in Host.objects.Where(g => !g.keepOnLoad).ToList())
            {
                Host.remove(g);
            }
            active = operation.sceneIndex;
            onLoad?.Invoke(GetActiveScene());
            operation.isDone = true;
            operation.progress = 1f;
        }

        internal static void Reset()
        {
            active = 0;
            pending = null;
            onLoad = null;
        }
    }
}
