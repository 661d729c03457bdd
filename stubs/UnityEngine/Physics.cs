// Stand-in for the game engine's physics: box colliders around their objects, bodies that move by
// their velocity, OnCollisionEnter on first overlap, and ray tests against the boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A box of the given size around its object's position, moved by center.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;
        public Vector3 center;

        /// <summary>
        /// The box is always axis-aligned and ignores the object's rotation and scale, while
        /// Unity's BoxCollider turns with the object and scales with it.
        /// </summary>
        internal Vector3 Min { get { return transform.position + center - size * 0.5f; } }
        internal Vector3 Max { get { return transform.position + center + size * 0.5f; } }

        /// <summary>Inside or on the surface.</summary>
        internal bool Contains(Vector3 p)
        {
            Vector3 a = Min, b = Max;
            return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
        }
    }

    public class CharacterController : Collider
    {
        /// <summary>Moves by speed per second on x and z.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            if (!enabled) return false;
            // Nothing here adds gravity or stops at colliders, and the result is true whenever the
            // controller is enabled, while Unity's SimpleMove applies gravity and returns whether
            // the controller is grounded.
            transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;

        /// <summary>Adds velocity away from the point, less with distance, none past the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            float d = away.magnitude;
            if (d > explosionRadius) return;
            Vector3 dir = d > 1e-4f ? away / d : Vector3.up;
            // A force on a body of mass 1 for one physics step.
            velocity = velocity + dir * (explosionForce * (1 - d / explosionRadius) * Time.fixedDeltaTime);
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public static class Physics
    {
        public const float Gravity = 9.81f;
        static HashSet<long> touching = new HashSet<long>();
        static readonly Dictionary<Collider, int> ids = new Dictionary<Collider, int>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            // ~0 puts every layer in the mask, including Ignore Raycast, while Unity's default
            // mask leaves that layer out.
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, ~0);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, ~0);
        }

        /// <summary>The nearest box hit within the distance, on a layer in the mask; boxes holding the origin (as the caster's own) are passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.Contains(origin)) continue;
                float t;
                if (Slab(origin, d, c.Min, c.Max, out t) && t <= best)
                {
                    best = t;
                    found = true;
                    hitInfo.collider = c;
                    hitInfo.point = origin + d * t;
                }
            }
            return found;
        }

        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
        {
            float tmin = 0, tmax = float.MaxValue;
            t = 0;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return false;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            t = tmin;
            return true;
        }

        static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Host.objects)
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider && ((Collider)c).enabled && !c.destroyed) list.Add((Collider)c);
            return list;
        }

        static int Id(Collider c)
        {
            int id;
            if (!ids.TryGetValue(c, out id)) { id = ids.Count + 1; ids[c] = id; }
            return id;
        }

        /// <summary>Moves the bodies, then sends OnCollisionEnter to both sides of each new overlap.</summary>
        internal static void Reset()
        {
            touching.Clear();
            ids.Clear();
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (GameObject go in Host.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (rb == null || rb.isKinematic) continue;
                if (rb.useGravity) rb.velocity = rb.velocity + Vector3.down * Gravity * dt;
                go.transform.position = go.transform.position + rb.velocity * dt;
            }
            List<Collider> cs = Colliders();
            HashSet<long> now = new HashSet<long>();
            List<Collider[]> fresh = new List<Collider[]>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    // Any two overlapping boxes report here, while Unity sends OnCollisionEnter
                    // only when at least one side has a non-kinematic Rigidbody.
                    if (Related(a.transform, b.transform) || !Overlap(a, b)) continue;
                    long key = (long)Id(a) << 32 | (uint)Id(b);
                    now.Add(key);
                    if (!touching.Contains(key)) fresh.Add(new Collider[] { a, b });
                }
            touching = now;
            foreach (Collider[] pair in fresh)
            {
                Send(pair[0], pair[1]);
                Send(pair[1], pair[0]);
            }
        }

        /// <summary>Reported after the step, so both sides of a pair hear of it even when the first report hid the other.</summary>
        static void Send(Collider to, Collider other)
        {
            if (to.destroyed || other.destroyed) return;
            Collision c = new Collision();
            c.gameObject = other.gameObject;
            c.collider = other;
            foreach (Component m in to.gameObject.components.ToArray())
                if (m is MonoBehaviour) Host.Call(m, "OnCollisionEnter", c);
        }

        static bool Related(Transform a, Transform b)
        {
            for (Transform t = a; t != null; t = t.parentValue) if (t == b) return true;
            for (Transform t = b; t != null; t = t.parentValue) if (t == a) return true;
            return false;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 a0 = a.Min, a1 = a.Max, b0 = b.Min, b1 = b.Max;
            return a0.x < b1.x && a1.x > b0.x && a0.y < b1.y && a1.y > b0.y && a0.z < b1.z && a1.z > b0.z;
        }
    }
}
