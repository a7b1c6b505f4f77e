// Stand-in for the Unity engine, not the engine: objects, components and transforms as far as
// the scripts in src/ and the host's part use them. No rendering; what would be seen is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Host.doomed.Add(obj);

        /// <summary>
        /// Marks whatever GameObject the target belongs to, whether it has a parent or not. Unity
        /// applies DontDestroyOnLoad only to root GameObjects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        // As in the engine, a destroyed object compares equal to null.
        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted here. Unity throws when a tag is set that is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value != activeSelf) Host.Print(name + (value ? ": shown" : ": hidden"));
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b) Host.Add(b);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Where(c => c.gameObject.activeInHierarchy).Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Its Awake, Start, Update and other messages are found by name and called by the Host.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        Vector3 place, angles;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>World position; children move with it.</summary>
        public Vector3 position
        {
            get => place;
            set => Shift(value - place);
        }

        void Shift(Vector3 by)
        {
            place += by;
            foreach (var c in children) c.Shift(by);
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        /// <summary>
        /// Angles are kept per object: a child's do not follow its parent's, and turning a parent
        /// moves no child, unlike Unity's transform hierarchy.
        /// </summary>
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360));
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);

        /// <summary>Follows yaw (y) and pitch (x, positive looks down).</summary>
        public Vector3 forward
        {
            get
            {
                float pitch = angles.x * MathF.PI / 180, yaw = angles.y * MathF.PI / 180;
                return new Vector3(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
            }
        }
    }

    public class ScriptableObject : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Method)] public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
    /// <summary>
    /// The type is ignored here, and AddComponent adds nothing for it. Unity adds the required
    /// component along with the script.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class TextAreaAttribute : Attribute { }
}
