// Stand-in for the Unity engine, not the engine itself: the frame loop that the host in play/ drives, with time,
// input, coroutines, scene loads, saved settings and the console as log. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: the host hands it each scene's builder and runs its frames, 60 a second.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Drives the frames for the host. Start wipes every list and loads scene 0 through the
        /// builder. Each Frame steps input and time, moves rigidbodies and sends trigger enters. It
        /// then wakes, starts and updates behaviours, steps coroutines and reports rigidbodies
        /// leaving the view. Last, it removes objects queued for destruction and carries out any
        /// pending scene load. GameObject, Destroy and DontDestroyOnLoad add to the object lists
        /// kept here.
        /// </summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> kept = new List<GameObject>();
        internal static readonly List<GameObject> dying = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Action<int> builder;
        internal static int sceneIndex;
        internal static int pendingScene = -1;
        internal static int frame;
        internal static double time;
        internal static double realtime;

        /// <summary>
        /// Set by Application.Quit: the host ends.
        /// </summary>
        public static bool quit;

        /// <summary>
        /// Half the width and half the height of the camera's view, centred on 0.
        /// </summary>
        public static Vector2 view = new Vector2(11, 6);

        /// <summary>
        /// Clears everything, the kept objects too, and loads scene 0 with the builder.
        /// </summary>
        public static void Start(Action<int> sceneBuilder)
        {
            foreach (GameObject g in scene)
            {
                g.destroyed = true;
            }
            scene.Clear();
            kept.Clear();
            dying.Clear();
            routines.Clear();
            builder = sceneBuilder;
            quit = false;
            frame = 0;
            time = realtime = 0;
            Time.timeScale = 1;
            Input.Next();
            Input.Next();
            Load(0);
        }

        /// <summary>
        /// Takes a finished prefab out of the scene: it is never updated nor found, only copied.
        /// </summary>
        public static void Prefab(GameObject prefab)
        {
            scene.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
            {
                Prefab(child.gameObject);
            }
        }

        /// <summary>
        /// The active scene objects, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> Objects() => scene.Where(g => g.activeInHierarchy);

        public static void Frame(params KeyCode[] held)
        {
            Input.Next(held);
            frame++;
            // Each frame counts as exactly a sixtieth of a second scaled by timeScale, whatever
            // the real time taken, unlike Unity, where deltaTime is the measured frame time.
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            realtime += 1 / 60.0;

            GameObject[] objects = scene.Where(g => g.running).ToArray();
            var colliders = new List<Collider2D>();
            foreach (GameObject g in objects)
            {
                Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
                if (rb != null)
                {
                    g.transform.position += (Vector3)rb.velocity * Time.deltaTime;
                }
                Collider2D box = g.GetComponent<Collider2D>();
                if (box != null)
                {
                    colliders.Add(box);
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        // Only enter messages are sent; unlike Unity, no OnTriggerStay2D or
                        // OnTriggerExit2D ever reaches a behaviour.
                        Message(a.gameObject, "OnTriggerEnter2D", b);
                        Message(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            }
            touching = now;

            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.awoken)
                {
                    // Awake for objects built by a scene runs here, at the next frame, unlike
                    // Unity, which calls Awake as an active object is created.
                    Awake(b);
                }
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started && b.gameObject.running)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.gameObject.running)
                {
                    Send(b, "Update");
                }
            }

            foreach (Routine r in routines.ToArray())
            {
                // A routine ends only when its owner is destroyed or its body finishes; unlike
                // Unity, deactivating the owner's object does not stop it.
                if (!r.owner || (r.ready && !r.Step()))
                {
                    routines.Remove(r);
                }
            }

            foreach (GameObject g in objects)
            {
                Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
                if (rb == null || !g.running)
                {
                    continue;
                }
                Vector3 p = g.transform.position;
                bool inside = Math.Abs(p.x) <= view.x && Math.Abs(p.y) <= view.y;
                if (rb.seen && !inside)
                {
                    Message(g, "OnBecameInvisible");
                }
                rb.seen = inside;
            }

            foreach (GameObject g in dying)
            {
                Remove(g);
            }
            dying.Clear();
            if (pendingScene >= 0)
            {
                Load(pendingScene);
            }
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y;
        }

        static void Load(int index)
        {
            foreach (GameObject g in scene.ToArray())
            {
                GameObject root = g;
                while (!(root.transform.parent is null))
                {
                    root = root.transform.parent.gameObject;
                }
                if (!kept.Contains(root))
                {
                    Remove(g);
                }
            }
            touching.Clear();
            pendingScene = -1;
            sceneIndex = index;
            builder(index);
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            scene.Remove(g);
            kept.Remove(g);
            foreach (Transform child in g.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in scene)
            {
                if (g.running)
                {
                    list.AddRange(g.components.OfType<MonoBehaviour>());
                }
            }
            return list;
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
        }

        /// <summary>
        /// Calls the named method, private ones too, on each behaviour of a running object.
        /// </summary>
        internal static void Message(GameObject g, string message, params object[] args)
        {
            if (g.running)
            {
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    Send(b, message, args);
                }
            }
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                messages[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (r.Step())
            {
                routines.Add(r);
            }
        }

        class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            int from;
            double until;
            double untilReal;

            internal bool ready => frame > from && time >= until && realtime >= untilReal;

            /// <summary>
            /// Runs the routine to its next yield; false once it has ended.
            /// </summary>
            internal bool Step()
            {
                try
                {
                    if (!body.MoveNext())
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    return false;
                }
                from = frame;
                until = body.Current is WaitForSeconds wait ? time + wait.seconds - 1e-6 : 0;
                untilReal = body.Current is WaitForSecondsRealtime real ? realtime + real.seconds - 1e-6 : 0;
                return true;
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        public static float time => (float)Engine.time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, W, A, S, D, Space, Return, Escape }

    /// <summary>
    /// The keys held this frame, set by the host; a key is down in the frame it is first held, up in the frame after.
    /// </summary>
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> before = new HashSet<KeyCode>();

        internal static void Next(params KeyCode[] keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);

        /// <summary>
        /// "Jump" is Space, "Submit" Return.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => GetKeyDown(buttonName == "Jump" ? KeyCode.Space : KeyCode.Return);

        /// <summary>
        /// "Horizontal": -1 for Left or A, 1 for Right or D.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            // Ignores the axis name, so every axis reads the horizontal keys, and jumps straight
            // to -1, 0 or 1. Unity's GetAxis eases toward the value and throws for an axis that is
            // not set up.
            return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            foreach (GameObject g in Engine.scene.ToArray())
            {
                Engine.Message(g, "OnApplicationQuit");
            }
            // Preferences are not written here, and only PlayerPrefs.Save writes the file, unlike
            // Unity, which writes them to disk on quit.
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in memory; Save writes them to the host's file, one key a line, and Open reads them back.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            values.Clear();
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                int i = line.IndexOf('=');
                if (i > 0)
                {
                    values[line.Substring(0, i)] = line.Substring(i + 1);
                }
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : 0;

        public static float GetFloat(string key) => values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>
    /// A load happens at the end of the frame: every object not kept is destroyed and the host builds the scene.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.sceneIndex };
    }
}
