// A plain stand-in for Unity's player loop, time, input, GUI and scenes, not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Networking;

namespace UnityEngine
{
    // The host's side of the stand-in: the scene's objects and the frames that run them.
    public static class Engine
    {
        public static List<GameObject> all = new List<GameObject>();
        public static string[] scenes = new string[0];
        public static Action<string> build;
        public static string scene;
        public static TextWriter output = Console.Out;
        internal static float time;
        internal static List<(Object obj, float at)> destroying = new List<(Object, float)>();
        internal static List<(MonoBehaviour b, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<Action> later = new List<Action>();
        internal static string loading;
        static bool building;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Dictionary<(NetworkBehaviour, FieldInfo), object> synced = new Dictionary<(NetworkBehaviour, FieldInfo), object>();

        public static void Reset()
        {
            all.Clear();
            destroying.Clear();
            invokes.Clear();
            later.Clear();
            synced.Clear();
            Input.keys.Clear();
            Input.axes.Clear();
            Input.touches.Clear();
            NetworkServer.active = false;
            NetworkClient.active = false;
            NetworkDiscovery.lan.Clear();
            NetworkManager.singleton = null;
            Application.quit = false;
            loading = null;
            time = 0;
        }

        // Loads scene NAME or build index, as the end of a frame does.
        public static void Load(string name)
        {
            scene = int.TryParse(name, out int index) ? scenes[index] : name;
            foreach (var g in all.Where(g => !Root(g).kept).ToList())
            {
                Remove(g);
            }
            building = true;
            build(scene);
            building = false;
            foreach (var g in all.Where(g => g.transform.parent == null).ToList())
            {
                Wake(g);
            }
        }

        static GameObject Root(GameObject g)
        {
            return g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
        }

        // Takes a built object tree out of the scene: a prefab, kept out of the frames.
        public static GameObject Prefab(GameObject g)
        {
            foreach (var t in Tree(g))
            {
                all.Remove(t);
            }
            return g;
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));
        }

        static void Remove(GameObject g)
        {
            foreach (var t in Tree(g).ToList())
            {
                t.destroyed = true;
                t.components.ForEach(c => c.destroyed = true);
                all.Remove(t);
            }
        }

        internal static void Wake(GameObject g)
        {
            if (building || !all.Contains(g))
            {
                return;
            }
            foreach (var b in Tree(g).Where(t => t.activeInHierarchy).SelectMany(t => t.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            }
        }

        internal static void Later(Action action)
        {
            later.Add(action);
        }

        // Calls a message found by name on the class and its base classes, the most derived first.
        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
            {
                for (Type t = b.GetType(); t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                }
                methods[(b.GetType(), name)] = m;
            }
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{b.GetType().Name}.{name}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        static List<MonoBehaviour> Live()
        {
            return all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && !b.destroyed).ToList();
        }

        static void Each(string message)
        {
            foreach (var b in Live())
            {
                if (b.gameObject.activeInHierarchy && b.enabled && !b.destroyed)
                {
                    Send(b, message);
                }
            }
        }

        // The host's contact: each object gets OnTriggerEnter2D with the other's collider, and OnCollisionEnter.
        public static void Hit(GameObject a, GameObject b)
        {
            // Both objects get both messages whatever their colliders, and the Collision carries
            // nothing, unlike Unity, which sends trigger or collision messages by the colliders'
            // settings, with contact data.
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                foreach (var m in self.components.OfType<MonoBehaviour>().ToList())
                {
                    if (other.GetComponent<Collider2D>() != null)
                    {
                        Send(m, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
                    }
                    Send(m, "OnCollisionEnter", new Collision());
                }
            }
        }

        // One frame of 0.02 s: network messages, Start, FixedUpdate, bodies, Update, OnGUI, invokes, destroys, scene load.
        public static void Step()
        {
            var messages = later;
            later = new List<Action>();
            messages.ForEach(a => a());
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Each("FixedUpdate");
            // Bodies only move by their velocity here, and nothing stops them at colliders, unlike
            // Unity's physics; contacts come only from Hit.
            foreach (var g in all.Where(g => g.activeInHierarchy).ToList())
            {
                g.transform.position += (Vector3)(g.GetComponent<Rigidbody2D>()?.velocity ?? default) * Time.fixedDeltaTime;
                g.transform.position += (g.GetComponent<Rigidbody>()?.velocity ?? default) * Time.fixedDeltaTime;
            }
            Each("Update");
            GUI.drawn.Clear();
            Each("OnGUI");
            GUI.clicked = null;
            time += Time.deltaTime;
            foreach (var call in invokes.Where(i => i.at <= time + 1e-4f).ToList())
            {
                invokes.Remove(call);
                if (!call.b.destroyed)
                {
                    Send(call.b, call.method);
                }
            }
            foreach (var d in destroying.Where(d => d.at <= time + 1e-4f).ToList())
            {
                destroying.Remove(d);
                if (d.obj is GameObject g)
                {
                    g.transform.parent?.children.Remove(g.transform);
                    Remove(g);
                }
            }
            Sync();
            Input.down.Clear();
            if (loading != null)
            {
                string name = loading;
                loading = null;
                Load(name);
            }
        }

        // A [SyncVar] that changed gets its hook called with the new value on the next frame.
        static void Sync()
        {
            foreach (var b in all.SelectMany(g => g.components.OfType<NetworkBehaviour>()).ToList())
            {
                foreach (var f in b.GetType().GetFields().Where(f => f.GetCustomAttribute<SyncVarAttribute>() != null))
                {
                    object value = f.GetValue(b);
                    if (synced.TryGetValue((b, f), out object was) && !Equals(was, value))
                    {
                        Later(() => Send(b, f.GetCustomAttribute<SyncVarAttribute>().hook, value));
                    }
                    synced[(b, f)] = value;
                }
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 0.02 s, unlike Unity, where deltaTime follows the real frame
        /// time.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// max is never returned here, unlike Unity's float Range, which includes both ends.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Application
    {
        public static bool quit;

        public static void Quit()
        {
            // Only sets a flag that stops the host loop, unlike Unity, whose Quit closes the
            // player.
            quit = true;
        }
    }

    /// <summary>
    /// Only four keys exist, unlike Unity's KeyCode.
    /// </summary>
    public enum KeyCode { Space, E, F, Q }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static List<Touch> touches = new List<Touch>();
        public static bool multiTouchEnabled;
        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class GUI
    {
        public static List<string> drawn = new List<string>();
        public static (string label, int n)? clicked;

        public static bool Button(Rect position, string text)
        {
            drawn.Add("button " + text);
            // A click comes only from the host: it counts when the label matches and this is that
            // label's n-th button drawn this frame, unlike Unity, which reads the mouse over the
            // rectangle.
            if (clicked?.label == text && drawn.Count(d => d == "button " + text) == clicked.Value.n)
            {
                clicked = null;
                return true;
            }
            return false;
        }

        public static void Label(Rect position, string text)
        {
            drawn.Add("label " + text);
        }

        public static void Box(Rect position, string text)
        {
            drawn.Add("box " + text);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.loading = Engine.scenes[sceneBuildIndex];
        }

        public static void LoadScene(string sceneName)
        {
            Engine.loading = sceneName;
        }

        public static Scene GetSceneAt(int index)
        {
            // The index is ignored and the current scene comes back, unlike Unity, which returns
            // the loaded scene at that index.
            return new Scene { name = Engine.scene };
        }
    }
}
