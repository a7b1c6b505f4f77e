// Stand-in for the Unity engine, not the engine: animation, sound, UI, scene loading and
// navigation as the scripts in src/ use them. What would be seen or heard is printed as a line
// instead, and what was set is kept so that it can be read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Host.Print(this.name + ": " + name);
        }

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value) Host.Print(this.name + ": " + name + " " + value);
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool isPlaying { get; private set; }
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public void Play()
        {
            isPlaying = clip != null;
            Host.Print(name + (isPlaying ? ": plays " + clip.name : ": silent"));
        }

        public void Stop()
        {
            if (isPlaying) Host.Print(name + ": stops");
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            oneShots.Add(clip);
            Host.Print(name + ": plays " + clip?.name + " once");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string shown;
        public Color color;

        public string text
        {
            get => shown;
            set
            {
                if (value != shown) Host.Print(name + ": \"" + value?.Replace("\n", " ") + "\"");
                shown = value;
            }
        }
    }

    public class Image : Behaviour
    {
        public Color color;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame every object not kept is destroyed and the host builds the scene.</summary>
        public static void LoadScene(string sceneName) => Host.nextScene = sceneName;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>
        /// Corners [from, to] when no collider stands between them; else three, the middle one at
        /// the first collider in the way (no way round it is planned). Colliders that hold either
        /// end are not in the way.
        /// </summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            var ray = new Ray(sourcePosition, targetPosition - sourcePosition);
            float length = Vector3.Distance(sourcePosition, targetPosition);
            var between = Host.Live<Collider>().FirstOrDefault(c => c.enabled && !c.Holds(targetPosition) && c.Enter(ray) is float t && t >= 0 && t < length);
            path.corners = between == null ? new[] { sourcePosition, targetPosition } : new[] { sourcePosition, between.transform.position, targetPosition };
            return true;
        }
    }

    /// <summary>Plans only: desiredVelocity points at the destination; the object is moved by its caller.</summary>
    public class NavMeshAgent : Behaviour
    {
        public bool updateRotation = true, updatePosition = true;
        public float speed = 3.5f, stoppingDistance;
        Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        public float remainingDistance => Vector3.Distance(transform.position, destination);

        public Vector3 desiredVelocity =>
            remainingDistance > stoppingDistance ? (destination - transform.position).normalized * speed : Vector3.zero;
    }
}
