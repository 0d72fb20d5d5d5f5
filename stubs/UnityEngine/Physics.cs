// Stand-in for the engine's physics (UnityEngine): sphere and box colliders, bodies that move by
// their velocity (drag, gravity, frozen axes), ray and sphere-sweep queries, and the collision and
// trigger messages of bodies' spheres. No rotation dynamics, friction or bounciness.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic, ContinuousSpeculative }

    public class Collider : Component
    {
        public bool isTrigger;
        internal bool enabledFlag = true;
        public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

        /// <summary>Distance from p to the surface (below 0 inside), the nearest surface point and
        /// the normal there pointing toward p.</summary>
        internal virtual float Nearest(Vector3 p, out Vector3 point, out Vector3 normal) { point = p; normal = Vector3.up; return float.PositiveInfinity; }

        /// <summary>How far a sphere of radius r sent from o along the unit d goes before it meets
        /// this shape, up to max; -1 when it does not.</summary>
        internal virtual float Cast(Vector3 o, Vector3 d, float r, float max) { return -1; }

        /// <summary>The centre and radius of a sphere that holds the shape.</summary>
        internal virtual Vector3 Bound(out float r) { r = float.PositiveInfinity; return transform.position; }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;

        internal Vector3 Center { get { return transform.TransformPoint(center); } }
        internal float Radius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }

        internal override Vector3 Bound(out float r) { r = Radius; return Center; }

        internal override float Nearest(Vector3 p, out Vector3 point, out Vector3 normal)
        {
            Vector3 d = p - Center;
            float m = d.magnitude;
            normal = m > 1e-6f ? d / m : Vector3.up;
            point = Center + normal * Radius;
            return m - Radius;
        }

        internal override float Cast(Vector3 o, Vector3 d, float r, float max)
        {
            Vector3 m = o - Center;
            float R = Radius + r, b = Vector3.Dot(m, d), disc = b * b - m.sqrMagnitude + R * R;
            float t = disc < 0 ? -1 : -b - Mathf.Sqrt(disc);
            return t <= max ? t : -1;
        }
    }

    /// <summary>Oriented by its transform's rotation, sized by its lossy scale.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;

        internal override Vector3 Bound(out float r) { r = Half.magnitude; return transform.TransformPoint(center); }

        Vector3 Half { get { Vector3 s = Vector3.Scale(transform.lossyScale, size) * 0.5f; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }

        internal override float Nearest(Vector3 p, out Vector3 point, out Vector3 normal)
        {
            Quaternion q = transform.rotation;
            Vector3 c = transform.TransformPoint(center), h = Half, l = Quaternion.Inverse(q) * (p - c);
            Vector3 k = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
            float m = (l - k).magnitude;
            if (m > 1e-6f)
            {
                normal = q * ((l - k) / m);
                point = c + q * k;
                return m;
            }
            int a = 0;
            for (int i = 1; i < 3; i++) if (h[i] - Mathf.Abs(l[i]) < h[a] - Mathf.Abs(l[a])) a = i;
            Vector3 n = Vector3.zero;
            n[a] = l[a] < 0 ? -1 : 1;
            normal = q * n;
            point = p + normal * (h[a] - Mathf.Abs(l[a]));
            return Mathf.Abs(l[a]) - h[a];
        }

        internal override float Cast(Vector3 o, Vector3 d, float r, float max)
        {
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 h = Half, lo = inv * (o - transform.TransformPoint(center)), ld = inv * d;
            float t0 = 0, t1 = max;
            for (int i = 0; i < 3; i++)
            {
                float e = h[i] + r;
                if (Mathf.Abs(ld[i]) < 1e-9f)
                {
                    if (Mathf.Abs(lo[i]) > e) return -1;
                    continue;
                }
                float a = (-e - lo[i]) / ld[i], b = (e - lo[i]) / ld[i];
                t0 = Mathf.Max(t0, Mathf.Min(a, b));
                t1 = Mathf.Min(t1, Mathf.Max(a, b));
                if (t0 > t1) return -1;
            }
            // The box grown by r is square at its edges and corners where the swept shape is round:
            // go on by the true distance until the sphere touches.
            for (int k = 0; k < 32 && t0 <= t1; k++)
            {
                float gap = Nearest(o + d * t0, out _, out _) - r;
                if (gap < 1e-4f) return t0;
                t0 += gap;
            }
            return -1;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public RigidbodyInterpolation interpolation;
        public CollisionDetectionMode collisionDetectionMode;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            if (mode == ForceMode.Force || mode == ForceMode.Impulse) force /= mass;
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force *= Time.fixedDeltaTime;
            velocity += force;
        }
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }

        /// <summary>Sweeps this body's sphere; its own colliders (on it and its children) are skipped.</summary>
        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            var s = GetComponent<SphereCollider>();
            return s != null && s.enabled && Physics.Cast(Physics.Colliders(), s.Center, direction, s.Radius, maxDistance, transform, false, out hitInfo);
        }

        /// <summary>The vector with the frozen position axes zeroed.</summary>
        internal Vector3 Free(Vector3 v)
        {
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            return v;
        }
    }
    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider thisCollider;
        public Collider otherCollider;
    }

    public class Collision
    {
        public Collider collider;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public static class Physics
    {
        const float Skin = 1e-3f;
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static Dictionary<(Collider, Collider), Collision> contacts = new Dictionary<(Collider, Collider), Collision>();
        static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Cast(Colliders(), origin, direction, 0, maxDistance, null, false, out hitInfo); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }

        /// <summary>Enabled colliders on active objects.</summary>
        internal static List<Collider> Colliders()
        {
            return EngineLoop.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
        }

        static bool Own(Transform body, Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent) if (t == body) return true;
            return false;
        }

        /// <summary>The nearest shape met by a sphere of radius r (0: a ray) sent from o along dir;
        /// shapes it starts in, and those of the skipped body, are not met. Queries (solidOnly off)
        /// pass over layer 2, Ignore Raycast, as the engine's default layer mask does.</summary>
        internal static bool Cast(List<Collider> cols, Vector3 o, Vector3 dir, float r, float max, Transform skip, bool solidOnly, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 d = dir.normalized;
            if (d.sqrMagnitude == 0) return false;
            foreach (Collider c in cols)
            {
                if (skip != null && Own(skip, c) || solidOnly && c.isTrigger || !solidOnly && c.gameObject.layer == 2 || c.Nearest(o, out _, out _) < r) continue;
                float t = c.Cast(o, d, r, max);
                if (t < 0 || hit.collider != null && t >= hit.distance) continue;
                c.Nearest(o + d * t, out Vector3 point, out Vector3 normal);
                hit = new RaycastHit { point = point, normal = normal, distance = t, collider = c };
            }
            return hit.collider != null;
        }

        /// <summary>One fixed step: bodies move, stopping where their sphere meets a solid shape (one
        /// that it touches too), then the spheres' contacts are resolved and the collision and
        /// trigger messages sent.</summary>
        internal static void Step(float dt)
        {
            var bodies = EngineLoop.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList();
            var cols = Colliders();
            foreach (var b in bodies.Where(b => !b.isKinematic))
            {
                if (b.useGravity) b.velocity += gravity * dt;
                b.velocity = b.Free(b.velocity * Mathf.Max(0, 1 - b.drag * dt));
                Move(b, b.velocity * dt, cols);
            }
            var touching = new Dictionary<(Collider, Collider), Collision>();
            var inside = new HashSet<(Collider, Collider)>();
            // Each shape's bounding sphere, to pass over the pairs that are far apart.
            var bounds = cols.ToDictionary(c => c, c => (c.Bound(out float r), r + 0.5f));
            foreach (var b in bodies)
            {
                var s = b.GetComponent<SphereCollider>();
                if (s == null || !bounds.ContainsKey(s)) continue;
                foreach (var c in cols)
                {
                    var (bs, bc) = (bounds[s], bounds[c]);
                    if ((bs.Item1 - bc.Item1).magnitude > bs.Item2 + bc.Item2) continue;
                    if (Own(b.transform, c) || touching.ContainsKey((c, s)) || inside.Contains((c, s))) continue;
                    float gap = c.Nearest(s.Center, out Vector3 point, out Vector3 n) - s.Radius;
                    if (s.isTrigger || c.isTrigger)
                    {
                        if (gap < 0) { inside.Add((s, c)); inside.Add((c, s)); }
                    }
                    else if (!b.isKinematic && gap < Skin) Touch(b, s, c, gap, point, n, touching, cols);
                }
            }
            var was = contacts;
            var wasInside = triggers;
            contacts = touching;
            triggers = inside;
            foreach (var p in touching) Send(p.Key.Item1, was.ContainsKey(p.Key) ? "OnCollisionStay" : "OnCollisionEnter", p.Value);
            foreach (var p in was) if (!touching.ContainsKey(p.Key)) Send(p.Key.Item1, "OnCollisionExit", p.Value);
            foreach (var p in inside)
            {
                if (!wasInside.Contains(p)) Send(p.Item1, "OnTriggerEnter", p.Item2);
                Send(p.Item1, "OnTriggerStay", p.Item2);
            }
            foreach (var p in wasInside) if (!inside.Contains(p)) Send(p.Item1, "OnTriggerExit", p.Item2);
        }

        /// <summary>Moves body b, its sphere stopping where it meets a solid shape (one that it
        /// touches too) other than the one it parts from.</summary>
        static void Move(Rigidbody b, Vector3 move, List<Collider> cols, Collider from = null)
        {
            var s = b.GetComponent<SphereCollider>();
            if (s != null && cols.Contains(s) && !s.isTrigger && Cast(from == null ? cols : cols.Where(x => x != from).ToList(), s.Center, move, s.Radius - Skin / 2, move.magnitude, b.transform, true, out RaycastHit hit))
                move = move.normalized * hit.distance;
            b.position += move;
        }

        /// <summary>Pushes body b's sphere s out of c along n (the normal of c toward s), as a move
        /// that stops at a solid shape, and stops the approach: against a free body the normal parts
        /// of the velocities are exchanged as in an elastic hit (swapped for equal masses), against
        /// anything else the approach is removed.</summary>
        static void Touch(Rigidbody b, SphereCollider s, Collider c, float gap, Vector3 point, Vector3 n, Dictionary<(Collider, Collider), Collision> touching, List<Collider> cols)
        {
            Rigidbody o = c.attachedRigidbody;
            bool free = o != null && !o.isKinematic;
            Vector3 ov = free ? o.velocity : Vector3.zero, rel = ov - b.velocity;
            if (gap < 0 && free)
            {
                Move(b, b.Free(n * (-gap / 2)), cols, c);
                Move(o, o.Free(n * (gap / 2)), cols, s);
            }
            else if (gap < 0) Move(b, b.Free(n * -gap), cols, c);
            float vn = Vector3.Dot(b.velocity - ov, n);
            if (vn < 0)
            {
                float share = free ? 2 * o.mass / (b.mass + o.mass) : 1;
                b.velocity = b.Free(b.velocity - n * (vn * share));
                if (free) o.velocity = o.Free(o.velocity + n * (vn * (2 - share)));
            }
            touching[(s, c)] = Hit(s, c, rel, n, point);
            touching[(c, s)] = Hit(c, s, -rel, -n, point);
        }

        static Collision Hit(Collider self, Collider other, Vector3 rel, Vector3 n, Vector3 point)
        {
            var contact = new ContactPoint { point = point, normal = n, thisCollider = self, otherCollider = other };
            return new Collision { collider = other, relativeVelocity = rel, contacts = new[] { contact } };
        }

        /// <summary>The message to every script on the collider's object, if it is active.</summary>
        static void Send(Collider c, string method, object arg)
        {
            if (c == null || !c.gameObject.activeInHierarchy) return;
            foreach (var m in c.gameObject.GetComponents<MonoBehaviour>()) EngineLoop.Send(m, method, arg);
        }

        internal static void Reset()
        {
            contacts = new Dictionary<(Collider, Collider), Collision>();
            triggers = new HashSet<(Collider, Collider)>();
        }
    }
}
