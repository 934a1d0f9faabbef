// A stand-in for the Unity engine: bodies, box colliders, rays and trigger messages, in the XY
// plane. Colliders are taken as the boxes that bound them in the world.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Moves bodies, answers rays and sends trigger messages, all with world-aligned boxes in the
    /// XY plane; this stub's ForceMode has only Force and Impulse, where Unity also has
    /// Acceleration and VelocityChange.
    /// </summary>
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public float drag;
        internal Vector3 velocity;
        internal Vector3? moveTo;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += force / mass * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1f);

        /// <summary>Moves the body there in the next physics step.</summary>
        public void MovePosition(Vector3 position) => moveTo = position;
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;

        internal abstract (Vector3 min, Vector3 max) bounds { get; }

        internal bool Overlaps(Collider other)
        {
            var (a, b) = (bounds, other.bounds);
            return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override (Vector3 min, Vector3 max) bounds
        {
            get
            {
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue);
                foreach (var corner in new[] { new Vector3(-1, -1), new Vector3(-1, 1), new Vector3(1, -1), new Vector3(1, 1) })
                {
                    var p = transform.TransformPoint(center + new Vector3(corner.x * size.x, corner.y * size.y) / 2);
                    min = new Vector3(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y));
                    max = new Vector3(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y));
                }
                return (min, max);
            }
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        const float gravity = -9.81f;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>The nearest active collider the ray meets within distance, leaving out those that hold origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (var collider in Colliders())
            {
                var (min, max) = collider.bounds;
                if (min.x < origin.x && origin.x < max.x && min.y < origin.y && origin.y < max.y) continue;
                float enter = 0, exit = maxDistance;
                if (!Slab(origin.x, direction.x, min.x, max.x, ref enter, ref exit)
                    || !Slab(origin.y, direction.y, min.y, max.y, ref enter, ref exit) || enter >= nearest) continue;
                nearest = enter;
                hitInfo.transform = collider.transform;
            }
            return hitInfo.transform != null;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (direction == 0) return min <= origin && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            enter = System.Math.Max(enter, System.Math.Min(t1, t2));
            exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            return enter <= exit;
        }

        static List<Collider> Colliders()
        {
            var colliders = new List<Collider>();
            foreach (var go in Engine.Objects())
                foreach (var component in go.components)
                    if (component is Collider collider) colliders.Add(collider);
            return colliders;
        }

        /// <summary>
        /// Moves each body by gravity, drag and its velocity; a falling body whose collider overlaps
        /// a solid collider with no body is set on its top. Then sends OnTriggerEnter for each new
        /// overlap that has a trigger in it.
        /// </summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            var colliders = Colliders();
            foreach (var go in Engine.Objects())
            {
                var body = go.GetComponent<Rigidbody>();
                if (body == null) continue;
                if (body.moveTo.HasValue) go.transform.position = body.moveTo.Value;
                body.moveTo = null;
                body.velocity.y += gravity * dt;
                body.velocity *= System.Math.Max(0, 1 - body.drag * dt);
                go.transform.position += body.velocity * dt;
                var own = go.GetComponent<Collider>();
                if (own == null || own.isTrigger || body.velocity.y > 0) continue;
                foreach (var ground in colliders)
                {
                    // Only a body that is falling or at rest is pushed out, and only straight up
                    // onto a solid collider that has no Rigidbody; Unity also blocks sideways and
                    // upward motion and collisions between bodies.
                    if (ground.isTrigger || ground.GetComponent<Rigidbody>() != null || !own.Overlaps(ground)) continue;
                    go.transform.position += new Vector3(0, ground.bounds.max.y - own.bounds.min.y);
                    body.velocity.y = 0;
                }
            }
            var now = new HashSet<(Collider, Collider)>();
            // Any overlap that has a trigger in it counts here, even when neither object has a
            // Rigidbody, which Unity needs before it sends a trigger message.
            foreach (var a in colliders)
                foreach (var b in colliders)
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b))
                        now.Add((a, b));
            var before = touching;
            touching = now;
            foreach (var (a, b) in now)
                if (!before.Contains((a, b)))
                    foreach (var script in a.gameObject.components.ToArray())
                        (script as MonoBehaviour)?.Send("OnTriggerEnter", b);
        }

        internal static void Reset() => touching.Clear();
    }
}
