// Stand-in for the Unity engine, not the engine: vectors, colliders (spheres around their object),
// rays, rigidbodies, cameras and particles as the scripts in src/ use them. No real physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        /// <summary>Degrees between the two, 0 to 180.</summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float d = from.magnitude * to.magnitude;
            return d == 0 ? 0 : MathF.Acos(Math.Clamp(Dot(from, to) / d, -1, 1)) * 180 / MathF.PI;
        }

        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (var c in Host.Live<Collider>().Where(c => c.enabled))
            {
                float t = c.Enter(ray);
                if (t >= 0 && t <= maxDistance && (hitInfo.collider == null || t < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = t };
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>A sphere around its object, 0.5 across unless it is a SphereCollider.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual float size => 0.5f;

        internal bool Holds(Vector3 point) => Vector3.Distance(point, transform.position) < size;

        /// <summary>How far along the ray it enters the sphere; -1 if it does not, or holds the origin.</summary>
        internal float Enter(Ray ray)
        {
            var fromCentre = ray.origin - transform.position;
            float b = Vector3.Dot(fromCentre, ray.direction), c = Vector3.Dot(fromCentre, fromCentre) - size * size;
            if (c <= 0 || b >= 0 || b * b - c < 0) return -1;
            return -b - MathF.Sqrt(b * b - c);
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float size => radius;
    }

    public class CharacterController : Collider { }

    /// <summary>Unless kinematic, moves by its velocity and falls under gravity.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    public class Camera : Behaviour
    {
        public static Camera main =>
            Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");

        /// <summary>The cursor is held at the screen centre, so the ray leaves along the camera's forward.</summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position, transform.forward);
    }

    /// <summary>Its particles travel along its forward and collide with the first collider within reach.</summary>
    public class ParticleSystem : Component
    {
        internal const float reach = 3;
        internal readonly List<ParticleCollisionEvent> events = new List<ParticleCollisionEvent>();

        public int GetCollisionEvents(GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            collisionEvents.AddRange(events.Where(e => e.colliderComponent.gameObject == go));
            return collisionEvents.Count;
        }
    }

    public struct ParticleCollisionEvent
    {
        public Component colliderComponent { get; internal set; }
    }
}
