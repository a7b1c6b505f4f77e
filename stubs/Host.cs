// Stand-in for the Unity engine, not the engine: its player loop (Host), the calls the scripts
// make on Input, Time, Random, Mathf, Debug, Screen and Application, and the few members the
// host's part (the example and the tests) uses to build scenes, feed input and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Every line printed so far: what the engine would draw or play.</summary>
        public static readonly List<string> lines = new List<string>();
        public static bool echo, quit;
        /// <summary>The active scene.</summary>
        public static string scene;
        internal static string nextScene;
        internal static float time;
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Action<string> build;

        public static void Print(string line)
        {
            lines.Add(line);
            if (echo) Console.WriteLine(line);
        }

        /// <summary>A fresh world: every object gone, no input, time 0.</summary>
        public static void Reset()
        {
            foreach (var o in objects) Remove(o, false);
            objects.Clear(); scripts.Clear(); coroutines.Clear(); touching.Clear(); doomed.Clear(); lines.Clear();
            Input.held.Clear(); Input.pressed.Clear(); Input.axes.Clear();
            quit = false; scene = nextScene = null; time = 0; build = null;
        }

        /// <summary>Starts the game: loads the first scene, then runs the [RuntimeInitializeOnLoadMethod] methods.</summary>
        public static void Start(Assembly game, Action<string> buildScene, string firstScene)
        {
            Reset();
            build = buildScene;
            Load(firstScene);
            foreach (var m in game.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))) m.Invoke(null, null);
        }

        internal static void Add(MonoBehaviour b)
        {
            scripts.Add(b);
            Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (b.awoken || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        internal static IEnumerable<T> Live<T>() where T : Component =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        /// <summary>
        /// One frame: Start where due, Update of every script in the order they were added (a
        /// script that becomes active during the pass waits for the next frame), coroutines,
        /// rigidbodies, triggers, particles, then the destroys and the scene load asked for.
        /// </summary>
        public static void Frame()
        {
            time += Time.deltaTime;
            foreach (var b in scripts.ToList())
            {
                Wake(b);
                if (b.started || !Live(b)) continue;
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine) Resume(b, routine);
            }
            foreach (var b in scripts.Where(b => b.started && Live(b)).ToList())
                if (Live(b)) Call(b, "Update");

            foreach (var c in coroutines.ToList())
            {
                coroutines.Remove(c);
                if (!c.owner.destroyed && c.owner.gameObject.activeInHierarchy)
                    if (time >= c.at) Resume(c.owner, c.routine); else coroutines.Add(c);
            }

            foreach (var body in Live<Rigidbody>().Where(r => !r.isKinematic))
            {
                body.velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
                if (body.transform.position.y < 0)
                {
                    // No collision physics: a falling body stops on the floor, y = 0.
                    body.transform.position = new Vector3(body.transform.position.x, 0, body.transform.position.z);
                    body.velocity = Vector3.zero;
                }
            }

            var colliders = Live<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any two enabled colliders on different objects raise OnTriggerEnter once
                    // their spheres overlap; Unity also needs one of them to be a trigger and a
                    // Rigidbody involved. This stub never sends OnTriggerExit.
                    if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.size + b.size) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
            touching = now;

            foreach (var system in Live<ParticleSystem>())
            {
                system.events.Clear();
                if (!Physics.Raycast(new Ray(system.transform.position, system.transform.forward), out var hit, ParticleSystem.reach)) continue;
                system.events.Add(new ParticleCollisionEvent { colliderComponent = hit.collider });
                Send(system.gameObject, "OnParticleCollision", hit.collider.gameObject);
            }

            foreach (var o in doomed.ToList()) Remove(o, true);
            doomed.Clear();
            objects.RemoveAll(o => o.destroyed);
            scripts.RemoveAll(b => b.destroyed);
            Input.pressed.Clear();
            Input.axes.Clear();
            if (nextScene != null) Load(nextScene);
        }

        static void Load(string name)
        {
            nextScene = null;
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Remove(o, false);
            objects.RemoveAll(o => o.destroyed);
            scene = name;
            Print("scene " + name + " loaded");
            build?.Invoke(name);
        }

        static void Remove(Object o, bool show)
        {
            if (o == null) return;
            if (show) Print(o.name + ": destroyed");
            o.destroyed = true;
            if (o is GameObject go)
            {
                foreach (var c in go.components) c.destroyed = true;
                foreach (var child in go.transform.children) Remove(child.gameObject, false);
            }
            else if (o is Component c)
                c.gameObject.components.Remove(c);
        }

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            coroutines.Add((owner, routine, time + wait));
        }

        /// <summary>Sends a message to every script on the object, disabled ones included.</summary>
        static void Send(GameObject target, string message, object argument)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, message, argument);
        }

        /// <summary>Calls a message by name, private ones included; an exception is logged and the frame goes on.</summary>
        static object Call(MonoBehaviour b, string message, params object[] arguments)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : arguments);
            }
            catch (TargetInvocationException e)
            {
                Print(b.GetType().Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                return null;
            }
        }
    }

    public enum KeyCode { None, W, LeftShift, Escape }

    public static class Input
    {
        /// <summary>Set by the host: keys held, mouse buttons pressed in this frame, axes for this frame.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static readonly HashSet<int> pressed = new HashSet<int>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public static class Time
    {
        /// <summary>
        /// Always one sixtieth of a second here, unlike Unity, where deltaTime is the measured time
        /// of the last frame and varies.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>max excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;
    }

    public static class Debug
    {
        /// <summary>
        /// A null message throws here, since ToString is called on it; Unity logs "Null" instead.
        /// </summary>
        public static void Log(object message) => Host.Print(message.ToString());
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The new size shows in Screen.width and Screen.height at once here; Unity applies a
            // resolution change only at the end of the frame.
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
            Host.Print("window " + width + "x" + height + (fullscreen ? ", full screen" : ""));
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only sets the flag and prints; unlike Unity's player, nothing stops, and the host
            // keeps stepping frames until its caller checks quit.
            if (!Host.quit) Host.Print("quit");
            Host.quit = true;
        }
    }
}
