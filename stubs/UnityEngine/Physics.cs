// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
// No physics engine: boxes as axis-aligned bounds, raycasts, trigger messages and blocked moves.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public virtual Bounds bounds { get { return Physics.Box(transform, Vector3.zero, Vector3.one); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public override Bounds bounds { get { return Physics.Box(transform, center, size); } }
    }

    /// <summary>The mesh is the renderer's: its bounds stand for the mesh.</summary>
    public class MeshCollider : Collider
    {
        public override Bounds bounds
        {
            get { Renderer r = GetComponent<Renderer>(); return r != null ? r.bounds : base.bounds; }
        }
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector2 offset;
        public virtual Bounds bounds { get { return Physics.Box(transform, offset, Vector3.one); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public override Bounds bounds { get { return Physics.Box(transform, offset, new Vector3(size.x, size.y, 0f)); } }
    }

    public class Rigidbody : Component { }

    public class Rigidbody2D : Component
    {
        public float mass = 1f;
        internal Vector2? target;
        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
        /// <summary>Moves the body on the next physics step, stopping at the first other solid collider in the way.</summary>
        public void MovePosition(Vector2 position) { target = position; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>World bounds of a box given in the object's local space.</summary>
        internal static Bounds Box(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 s = t.lossyScale;
            Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
            Quaternion r = t.rotation;
            Vector3 ax = r * new Vector3(half.x, 0, 0), ay = r * new Vector3(0, half.y, 0), az = r * new Vector3(0, 0, half.z);
            Vector3 ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            return new Bounds(t.TransformPoint(center), ext * 2f);
        }

        /// <summary>Distance along the ray to the box, or -1 when it misses (slab test).</summary>
        internal static float Hit(Ray ray, Bounds b)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
                float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
                float lo = i == 0 ? b.min.x : i == 1 ? b.min.y : b.min.z;
                float hi = i == 0 ? b.max.x : i == 1 ? b.max.y : b.max.z;
                if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return -1f; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (tmax < tmin || tmax < 0f) return -1f;
            // A ray that starts inside a box hits it at distance 0, whereas Unity reports no hit
            // for a collider that contains the ray's origin.
            return Math.Max(tmin, 0f);
        }

        internal static IEnumerable<T> Live<T>() where T : Component
        {
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components) if (c is T t && !c.destroyed) yield return t;
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float best = float.PositiveInfinity;
            // Layers are not checked, so colliders on the Ignore Raycast layer are hit too, which
            // Unity's default raycast mask leaves out.
            foreach (Collider c in Live<Collider>())
            {
                if (!c.enabled) continue;
                float d = Hit(ray, c.bounds);
                if (d < 0f || d > maxDistance || d >= best) continue;
                best = d;
                hitInfo = new RaycastHit { collider = c, distance = d };
            }
            return hitInfo.collider != null;
        }

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Trigger messages between 3D colliders whose bounds start or stop overlapping.</summary>
        internal static void Step()
        {
            var now = new HashSet<(Collider, Collider)>();
            Collider[] all = Live<Collider>().Where(c => c.enabled).ToArray();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].bounds.Intersects(all[j].bounds))
                        now.Add((all[i], all[j]));
            foreach (var p in now.Where(p => !touching.Contains(p)).ToArray()) { Send(p.Item1, "OnTriggerEnter", p.Item2); Send(p.Item2, "OnTriggerEnter", p.Item1); }
            foreach (var p in touching.Where(p => !now.Contains(p)).ToArray()) { Send(p.Item1, "OnTriggerExit", p.Item2); Send(p.Item2, "OnTriggerExit", p.Item1); }
            touching = now;
        }

        internal static void Send(Component to, string message, object other)
        {
            if (to.destroyed) return;
            foreach (MonoBehaviour mb in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
                if (mb.live) mb.Call(message, other);
        }
    }

    public static class Physics2D
    {
        const float skin = 1e-3f;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Moves bodies toward their MovePosition targets, then sends the 2D trigger messages.</summary>
        internal static void Step()
        {
            foreach (Rigidbody2D body in Physics.Live<Rigidbody2D>().ToArray())
            {
                if (body.target == null) continue;
                Vector2 target = body.target.Value;
                body.target = null;
                Collider2D own = body.GetComponent<Collider2D>();
                Vector2 start = body.position, move = target - start;
                float t = 1f;
                if (own != null && own.enabled && !own.isTrigger)
                {
                    Bounds a = own.bounds;
                    foreach (Collider2D other in Physics.Live<Collider2D>())
                    {
                        if (other == own || !other.enabled || other.isTrigger || other.gameObject == body.gameObject) continue;
                        Bounds b = other.bounds;
                        // Minkowski box of the other collider grown by this one, shrunk by a skin so that
                        // sliding along a neighbour is free; the body's centre moves along a ray into it.
                        Vector3 ext = b.extents + a.extents - new Vector3(skin, skin, 0f);
                        Vector3 min = b.center - ext, max = b.center + ext;
                        Vector2 c = a.center;
                        if (c.x > min.x && c.x < max.x && c.y > min.y && c.y < max.y) continue;
                        float hit = Enter(c, move, min, max);
                        if (hit >= 0f && hit < t) t = hit;
                    }
                }
                // A blocked body stops a hair before the contact, so rounding never leaves it inside
                // the other box (where it would be let through on the next step).
                if (t < 1f) t = Math.Max(0f, t - 1e-4f / move.magnitude);
                // Blocking a solid body sends no OnCollisionEnter2D or other collision message,
                // unlike Unity.
                body.position = start + move * t;
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            Collider2D[] all = Physics.Live<Collider2D>().Where(c => c.enabled).ToArray();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && Overlap(all[i].bounds, all[j].bounds))
                        now.Add((all[i], all[j]));
            foreach (var p in now.Where(p => !touching.Contains(p)).ToArray())
            {
                Physics.Send(p.Item1, "OnTriggerEnter2D", p.Item2);
                Physics.Send(p.Item2, "OnTriggerEnter2D", p.Item1);
            }
            // No OnTriggerExit2D is sent when a pair stops overlapping, unlike Unity; the pair
            // just drops out of the set, so it gets OnTriggerEnter2D again when the two meet next.
            touching = now;
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x < b.max.x - skin && b.min.x < a.max.x - skin && a.min.y < b.max.y - skin && b.min.y < a.max.y - skin;
        }

        /// <summary>Fraction of the move at which point c enters the box, or -1.</summary>
        static float Enter(Vector2 c, Vector2 move, Vector3 min, Vector3 max)
        {
            float tmin = 0f, tmax = 1f;
            for (int i = 0; i < 2; i++)
            {
                float o = i == 0 ? c.x : c.y, d = i == 0 ? move.x : move.y;
                float lo = i == 0 ? min.x : min.y, hi = i == 0 ? max.x : max.y;
                if (Math.Abs(d) < 1e-8f) { if (o <= lo || o >= hi) return -1f; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmax < tmin ? -1f : tmin;
        }

        /// <summary>The 2D collider at a world point nearest the camera, for the pointer.</summary>
        internal static Collider2D At(Vector2 point)
        {
            Collider2D best = null;
            foreach (Collider2D c in Physics.Live<Collider2D>())
            {
                if (!c.enabled) continue;
                Bounds b = c.bounds;
                if (point.x < b.min.x || point.x > b.max.x || point.y < b.min.y || point.y > b.max.y) continue;
                if (best == null || c.transform.position.z < best.transform.position.z) best = c;
            }
            return best;
        }
    }
}
