// Stand-in for Unity's 2D physics (and the bit of 3D physics that src names), kept plain: each
// fixed step every simulated, non-kinematic Rigidbody2D integrates gravity and force into its
// velocity and moves its transform; then each pair of enabled 2D colliders (box or circle bounds,
// at least one with a Rigidbody2D) that starts or stops overlapping gets OnTriggerEnter2D/Exit2D
// or OnCollisionEnter2D/Exit2D, and each such pair of enabled 3D colliders (bounds), at least one
// a trigger, gets OnTriggerEnter/Exit. There is no collision response. The same step sends
// OnMouseDown, OnMouseDrag and OnMouseUp to the collider under Input.mousePosition (through
// Camera.main), and Physics2D.Raycast is a point pick against collider bounds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public class Collider2D : Behaviour
    {
        public Collider2D() { Physics2D.Hook(); }
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal Vector2 WorldCenter
        {
            get { Vector3 s = transform.lossyScale, p = transform.position; return new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y); }
        }
        internal virtual Vector2 WorldSize => Vector2.zero;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 WorldSize { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y)); } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
        internal override Vector2 WorldSize => Vector2.one * (2f * WorldRadius);
    }

    public class Collision2D
    {
        /// <summary>The other object's collider.</summary>
        public Collider2D collider { get; internal set; }
        /// <summary>This object's own collider.</summary>
        public Collider2D otherCollider { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
    }

    public class Rigidbody2D : Component
    {
        internal Vector2 pendingForce;
        public Rigidbody2D() { Physics2D.Hook(); }
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool simulated { get; set; } = true;
        /// <summary>The body's angle in degrees, which is the transform's z rotation.</summary>
        public float rotation
        {
            get => transform.eulerAngles.z;
            set { Vector3 e = transform.eulerAngles; transform.eulerAngles = new Vector3(e.x, e.y, value); }
        }
        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse) velocity += force * (1f / mass);
            else pendingForce += force;
        }
        public void MovePosition(Vector2 position) => transform.position = new Vector3(position.x, position.y, transform.position.z);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D a, Collider2D b)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<(Collider a, Collider b)> touching3D = new HashSet<(Collider, Collider)>();
        static Component mouseTarget;
        static bool hooked;

        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);
        public static bool queriesHitTriggers { get; set; } = true;

        /// <summary>Subscribes the simulation to the player loop (done when the first body or collider is made).</summary>
        internal static void Hook()
        {
            if (hooked) return;
            hooked = true;
            Engine.FixedStep += Step;
            Engine.Resetting += () => { touching.Clear(); touching3D.Clear(); mouseTarget = null; gravity = new Vector2(0, -9.81f); queriesHitTriggers = true; };
        }

        /// <summary>Point pick: with a zero direction, the collider whose bounds hold the origin;
        /// otherwise the nearest collider whose bounds the ray enters within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity);
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var best = default(RaycastHit2D);
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in Pickable(Colliders().Where(c => queriesHitTriggers || !c.isTrigger)))
            {
                float t;
                if (Contains(c, origin)) t = 0;
                else if (direction == Vector2.zero || !RayBox(c, origin, direction.normalized, out t) || t > distance) continue;
                if (t < bestT) { bestT = t; best = new RaycastHit2D { collider = c, distance = t, point = origin + direction.normalized * t }; }
            }
            return best;
        }

        // Topmost first: nearest the camera (lowest z), then the smallest.
        static IEnumerable<Collider2D> Pickable(IEnumerable<Collider2D> cs) =>
            cs.OrderBy(c => c.transform.position.z).ThenBy(c => c.WorldSize.x * c.WorldSize.y);

        static List<Collider2D> Colliders() => Engine.FindAll<Collider2D>(false).ToList();

        internal static bool Contains(Collider2D c, Vector2 p)
        {
            if (c is CircleCollider2D cc) return (p - cc.WorldCenter).sqrMagnitude <= cc.WorldRadius * cc.WorldRadius;
            Vector2 m = c.WorldCenter, h = c.WorldSize * 0.5f;
            return p.x >= m.x - h.x && p.x <= m.x + h.x && p.y >= m.y - h.y && p.y <= m.y + h.y;
        }

        static bool RayBox(Collider2D c, Vector2 o, Vector2 d, out float t)
        {
            Vector2 m = c.WorldCenter, h = c.WorldSize * 0.5f;
            float tmin = 0, tmax = float.PositiveInfinity;
            for (int i = 0; i < 2; i++)
            {
                float oi = i == 0 ? o.x : o.y, di = i == 0 ? d.x : d.y, lo = (i == 0 ? m.x - h.x : m.y - h.y), hi = (i == 0 ? m.x + h.x : m.y + h.y);
                if (Math.Abs(di) < 1e-9f) { if (oi < lo || oi > hi) { t = 0; return false; } continue; }
                float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            t = tmin;
            return tmin <= tmax;
        }

        static bool Overlaps(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                float r = ca.WorldRadius + cb.WorldRadius;
                return (ca.WorldCenter - cb.WorldCenter).sqrMagnitude <= r * r;
            }
            Vector2 am = a.WorldCenter, ah = a.WorldSize * 0.5f, bm = b.WorldCenter, bh = b.WorldSize * 0.5f;
            return Math.Abs(am.x - bm.x) <= ah.x + bh.x && Math.Abs(am.y - bm.y) <= ah.y + bh.y;
        }

        static void Step()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody2D rb in Engine.FindAll<Rigidbody2D>(false).ToList())
            {
                if (!rb.simulated) continue;
                if (!rb.isKinematic) rb.velocity += (gravity * rb.gravityScale + rb.pendingForce * (1f / rb.mass)) * dt;
                rb.pendingForce = Vector2.zero;
                if (dt > 0)
                {
                    rb.transform.position += (Vector3)(rb.velocity * dt);
                    if (rb.angularVelocity != 0) rb.rotation += rb.angularVelocity * dt;
                }
            }
            Contacts();
            Triggers();
            Mouse();
        }

        static void Contacts()
        {
            List<Collider2D> cs = Colliders().Where(c => c.attachedRigidbody == null || c.attachedRigidbody.simulated).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider2D a = cs[i], b = cs[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (a.gameObject == b.gameObject || (ra == null && rb == null) || (ra != null && ra == rb)) continue;
                    if (Overlaps(a, b)) now.Add(Pair(a, b));
                }
            foreach (var (a, b, phase) in Changes(touching, now)) Notify(a, b, phase);
        }

        // 3D: no bodies (src has none); a trigger's bounds meeting another collider's are enough.
        static void Triggers()
        {
            List<Collider> cs = Engine.FindAll<Collider>(false).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && Overlaps(a.bounds, b.bounds)) now.Add(Pair(a, b));
                }
            foreach (var (a, b, phase) in Changes(touching3D, now))
            {
                SendTo(a.gameObject, "OnTrigger" + phase, b);
                SendTo(b.gameObject, "OnTrigger" + phase, a);
            }
        }

        static bool Overlaps(Bounds a, Bounds b) =>
            Math.Abs(a.center.x - b.center.x) <= a.extents.x + b.extents.x && Math.Abs(a.center.y - b.center.y) <= a.extents.y + b.extents.y
            && Math.Abs(a.center.z - b.center.z) <= a.extents.z + b.extents.z;

        static (T, T) Pair<T>(T a, T b) where T : Object => a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);

        // The pairs that started touching ("Enter"), then those that stopped ("Exit"); touching becomes now.
        static List<(T, T, string)> Changes<T>(HashSet<(T, T)> touching, HashSet<(T, T)> now)
        {
            var changes = now.Where(p => !touching.Contains(p)).Select(p => (p.Item1, p.Item2, "Enter"))
                .Concat(touching.Where(p => !now.Contains(p)).Select(p => (p.Item1, p.Item2, "Exit"))).ToList();
            touching.Clear();
            touching.UnionWith(now);
            return changes;
        }

        static void Notify(Collider2D a, Collider2D b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Send(a, "OnTrigger" + phase + "2D", b);
                Send(b, "OnTrigger" + phase + "2D", a);
                return;
            }
            Vector2 va = a.attachedRigidbody?.velocity ?? Vector2.zero, vb = b.attachedRigidbody?.velocity ?? Vector2.zero;
            Send(a, "OnCollision" + phase + "2D", new Collision2D { collider = b, otherCollider = a, relativeVelocity = vb - va });
            Send(b, "OnCollision" + phase + "2D", new Collision2D { collider = a, otherCollider = b, relativeVelocity = va - vb });
        }

        // To the collider's object, and to its body's object when the body sits on a parent.
        static void Send(Collider2D c, string message, object arg)
        {
            if (!c) return;
            SendTo(c.gameObject, message, arg);
            Rigidbody2D rb = c.attachedRigidbody;
            if (rb != null && rb.gameObject != c.gameObject) SendTo(rb.gameObject, message, arg);
        }

        internal static void SendTo(GameObject go, string message, object arg)
        {
            if (!go) return;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                if (mb && mb.awoken) Engine.CallMessage(mb, message, arg);
        }

        // OnMouseDown / OnMouseDrag / OnMouseUp for button 0, as Unity sends them before Update.
        static void Mouse()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Camera cam = Camera.main;
                mouseTarget = cam == null ? null : Pick(cam.ScreenToWorldPoint(Input.mousePosition));
                if (mouseTarget) SendTo(mouseTarget.gameObject, "OnMouseDown", null);
            }
            else if (mouseTarget && Input.GetMouseButton(0)) SendTo(mouseTarget.gameObject, "OnMouseDrag", null);
            if (Input.GetMouseButtonUp(0) && !Input.GetMouseButton(0))
            {
                Component t = mouseTarget;
                mouseTarget = null;
                if (t) SendTo(t.gameObject, "OnMouseUp", null);
            }
        }

        static Component Pick(Vector3 p)
        {
            Component c2 = Pickable(Colliders().Where(c => Contains(c, p))).FirstOrDefault();
            Component c3 = Engine.FindAll<Collider>(false).Where(c => { Bounds b = c.bounds; return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; })
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            if (c2 == null || c3 == null) return c2 ?? c3;
            return c3.transform.position.z < c2.transform.position.z ? c3 : c2;
        }
    }

    /// <summary>3D collider: src switches it on and off and names it in OnTriggerExit. Its bounds
    /// (a unit box scaled by the transform) take part in the mouse pick and the trigger messages.</summary>
    public class Collider : Behaviour
    {
        public Collider() { Physics2D.Hook(); }
        public bool isTrigger { get; set; }
        public Bounds bounds => new Bounds(transform.position, new Vector3(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y), Math.Abs(transform.lossyScale.z)));
    }
}
