// Stand-in for the Unity engine's physics: Rigidbody, colliders, Collision, and the fixed step that moves bodies and
// reports contacts (axis-aligned boxes, no rotation of extents).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1;
        public bool useGravity = true, isKinematic, freezeRotation;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode switch
        {
            ForceMode.Force => force / mass * Time.fixedDeltaTime,
            ForceMode.Acceleration => force * Time.fixedDeltaTime,
            ForceMode.Impulse => force / mass,
            _ => force,
        };
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);

        /// <summary>Pushes away from the point, fading to nothing at the radius.</summary>
        public void AddExplosionForce(float force, Vector3 position, float radius)
        {
            Vector3 away = transform.position - position;
            // Only bodies strictly inside the radius are pushed, so a radius of 0 pushes nothing,
            // unlike Unity, where a radius of 0 applies the full force at any distance.
            if (away.magnitude < radius) AddForce(away.normalized * force * (1 - away.magnitude / radius));
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            // Force divides by mass alone, unlike Unity, which uses the inertia tensor; every
            // other mode adds the torque unscaled, so Acceleration skips the time step that Unity
            // applies.
            if (!freezeRotation) angularVelocity += mode == ForceMode.Force ? torque / mass * Time.fixedDeltaTime : torque;
        }
        public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Vector3 Center => Vector3.zero;
        internal virtual Vector3 Size => Vector3.zero;

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
                return null;
            }
        }

        internal (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 c = transform.TransformPoint(Center), s = Vector3.Scale(Size, transform.lossyScale) / 2;
            s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            return (c - s, c + s);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 Center => center;
        internal override Vector3 Size => size;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Vector3 Center => center;
        /// <summary>
        /// A sphere collides as its bounding box, unlike Unity's round shape.
        /// </summary>
        internal override Vector3 Size => Vector3.one * radius * 2;
    }

    public class Collision
    {
        /// <summary>
        /// Only the other object is given here, unlike Unity's Collision, which also carries
        /// contacts and relative velocity.
        /// </summary>
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    internal static class Physics
    {
        /// <summary>
        /// Gravity is fixed here, unlike Unity's settable Physics.gravity.
        /// </summary>
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() => touching = new HashSet<(Collider, Collider)>();

        static bool Live(Component c) => c && c.gameObject.inScene && c.gameObject.activeInHierarchy;
        static bool Moves(Rigidbody rb) => rb != null && !rb.isKinematic;

        internal static void Step()
        {
            var objects = Engine.objects.Where(g => g.activeInHierarchy).ToList();
            foreach (var rb in objects.SelectMany(g => g.GetComponents<Rigidbody>()).Where(Moves))
            {
                if (rb.useGravity) rb.velocity += gravity * Time.fixedDeltaTime;
                rb.transform.position += rb.velocity * Time.fixedDeltaTime;
                if (rb.angularVelocity.magnitude > 0) rb.transform.Rotate(rb.angularVelocity * (180 / MathF.PI) * Time.fixedDeltaTime);
            }

            var colliders = objects.SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled)
                .Select(c => (c, rb: c.attachedRigidbody)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, ra) = colliders[i];
                    var (b, rb) = colliders[j];
                    if (ra == null && rb == null || ra == rb) continue;
                    var (amin, amax) = a.Bounds();
                    var (bmin, bmax) = b.Bounds();
                    Vector3 overlap = new Vector3(Math.Min(amax.x, bmax.x) - Math.Max(amin.x, bmin.x),
                        Math.Min(amax.y, bmax.y) - Math.Max(amin.y, bmin.y), Math.Min(amax.z, bmax.z) - Math.Max(amin.z, bmin.z));
                    if (overlap.x <= 0 || overlap.y <= 0 || overlap.z <= 0) continue;
                    now.Add((a, b));
                    if (!a.isTrigger && !b.isTrigger) Separate(a, ra, b, rb, overlap);
                }

            foreach (var (a, b) in now.ToList())
            {
                bool first = !touching.Contains((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    if (first) Tell(a, b, "OnTriggerEnter");
                    Tell(a, b, "OnTriggerStay");
                }
                else
                {
                    if (first) Tell(a, b, "OnCollisionEnter");
                    Tell(a, b, "OnCollisionStay");
                }
            }
            // Pairs that stop touching send OnTriggerExit only, never OnCollisionExit as Unity
            // does.
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
                if ((a.isTrigger || b.isTrigger) && Live(a) && Live(b)) Tell(a, b, "OnTriggerExit");
            touching = now;
        }

        /// <summary>Pushes the moving body (or both, half each) out along the axis of least overlap and stops its motion into the other on that axis.</summary>
        static void Separate(Collider a, Rigidbody ra, Collider b, Rigidbody rb, Vector3 overlap)
        {
            if (!Moves(ra) && !Moves(rb)) return;
            int axis = overlap.x < overlap.y ? (overlap.x < overlap.z ? 0 : 2) : (overlap.y < overlap.z ? 1 : 2);
            float depth = axis == 0 ? overlap.x : axis == 1 ? overlap.y : overlap.z;
            var (amin, amax) = a.Bounds();
            var (bmin, bmax) = b.Bounds();
            float ac = Get(amin + amax, axis), bc = Get(bmin + bmax, axis);
            float share = Moves(ra) && Moves(rb) ? depth / 2 : depth;
            if (Moves(ra)) Push(ra, axis, ac >= bc ? share : -share);
            if (Moves(rb)) Push(rb, axis, ac >= bc ? -share : share);
        }

        static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        static void Push(Rigidbody body, int axis, float by)
        {
            Vector3 p = body.transform.position, v = body.velocity;
            if (axis == 0) { p.x += by; if (v.x * by < 0) v.x = 0; }
            else if (axis == 1) { p.y += by; if (v.y * by < 0) v.y = 0; }
            else { p.z += by; if (v.z * by < 0) v.z = 0; }
            body.transform.position = p;
            body.velocity = v;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            bool collision = message.StartsWith("OnCollision");
            Send(a, message, collision ? new Collision { gameObject = b.gameObject } : b);
            Send(b, message, collision ? new Collision { gameObject = a.gameObject } : a);
        }

        static void Send(Collider to, string message, object other)
        {
            if (!Live(to)) return;
            foreach (var script in to.gameObject.GetComponents<MonoBehaviour>())
                if (script.isActiveAndEnabled && script.started) script.Invoke(message, other);
        }
    }
}
