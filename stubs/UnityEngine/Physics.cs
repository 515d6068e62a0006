// Stand-in for the engine's physics: rigidbodies that the step moves, colliders as bounding
// boxes, overlap and ray queries over the live colliders, and trigger and collision callbacks.
// No real solver: bodies are not pushed apart.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }
    public enum QueryTriggerInteraction { UseGlobal, Ignore }

    public partial class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1f, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic, freezeRotation;
        public RigidbodyConstraints constraints;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        /// <summary>
        /// Velocity changes at once, scaled by Time.fixedDeltaTime. Unity stores the force and
        /// applies it at the next physics step, so velocity read right after this call shows the
        /// change here but not in Unity.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            float dt = Time.fixedDeltaTime;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * dt; break;
                case ForceMode.Acceleration: velocity += force * dt; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }
        /// <summary>
        /// The position is ignored, so no torque is added, unlike Unity.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);
        public void AddExplosionForce(float force, Vector3 pos, float radius, float upwards = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 d = position - pos;
            float dist = d.magnitude;
            if (radius > 0f && dist > radius) return;
            float f = radius > 0f ? force * (1f - dist / radius) : force;
            AddForce((d.normalized + Vector3.up * upwards).normalized * f, mode);
        }
    }

    public partial class PhysicMaterial : Object { public float bounciness, dynamicFriction, staticFriction; }

    public partial class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal virtual Vector3 LocalSize => Vector3.one;
        internal virtual Vector3 LocalCenter => Vector3.zero;
        /// <summary>
        /// Rotation is ignored: the box is the scaled local size, not the world box around the
        /// rotated collider that Unity returns.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(LocalSize, transform.lossyScale);
                return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
        public Vector3 ClosestPoint(Vector3 p) => bounds.ClosestPoint(p);
    }
    public partial class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Vector3 LocalSize => size;
        internal override Vector3 LocalCenter => center;
    }
    public partial class SphereCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f;
        internal override Vector3 LocalSize => Vector3.one * radius * 2f;
        internal override Vector3 LocalCenter => center;
    }
    public partial class CapsuleCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f, height = 2f; public int direction = 1;
        internal override Vector3 LocalSize { get { Vector3 s = Vector3.one * radius * 2f; s[direction] = Math.Max(height, radius * 2f); return s; } }
        internal override Vector3 LocalCenter => center;
    }
    public partial class MeshCollider : Collider
    {
        /// <summary>
        /// With no size override, a mesh collider is a unit cube whatever its mesh, unlike Unity,
        /// which uses the mesh.
        /// </summary>
        public bool convex; public Mesh sharedMesh;
    }

    public partial struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider { get; internal set; }
        /// <summary>
        /// This always gives the collider's transform. Unity gives the attached rigidbody's
        /// transform when there is one.
        /// </summary>
        public Transform transform => collider ? collider.transform : null;
    }

    public partial struct ContactPoint
    {
        public Vector3 point, normal;
        public Collider thisCollider, otherCollider;
    }

    public partial class Collision
    {
        public Collider collider { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
    }

    public static partial class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();


        static IEnumerable<Collider> Live(int mask, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) =>
            Object.live.OfType<Collider>().Where(c => !c.destroyed && c.enabled && Engine.InScene(c) && (mask & 1 << c.gameObject.layer) != 0 && (q != QueryTriggerInteraction.Ignore || !c.isTrigger)).ToList();

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) =>
            Live(layerMask, q).Where(c => (c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();

        internal static bool RayBox(Collider c, Ray ray, float max, out RaycastHit hit)
        {
            hit = default;
            Bounds b = c.bounds;
            float tmin = 0f, tmax = max;
            Vector3 n = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1e-8f) { if (o < b.min[i] || o > b.max[i]) return false; continue; }
                float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
                Vector3 axis = Vector3.zero; axis[i] = t1 < t2 ? -1f : 1f;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > tmin) { tmin = t1; n = axis; }
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            // A ray that starts inside a box hits it at distance 0. Unity's raycasts do not detect
            // a collider that contains the origin.
            hit = new RaycastHit { point = ray.GetPoint(tmin), normal = n == Vector3.zero ? -ray.direction : n, distance = tmin, collider = c };
            return true;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var ray = new Ray(origin, direction);
            var hits = new List<RaycastHit>();
            foreach (Collider c in Live(layerMask, q))
                if (RayBox(c, ray, maxDistance, out RaycastHit h)) hits.Add(h);
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var hits = RaycastAll(origin, direction, maxDistance, layerMask, q);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        public static bool GetIgnoreLayerCollision(int a, int b) => ignoredLayers.Contains((a, b)) || ignoredLayers.Contains((b, a));

        static bool Overlap(Bounds a, Bounds b) =>
            a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y && a.min.z <= b.max.z && a.max.z >= b.min.z;

        /// <summary>One physics step: gravity, drag and velocity move the bodies; overlaps send callbacks.</summary>
        internal static void Simulate()
        {
            // Bodies move by Time.deltaTime and angularDrag is never applied. Unity steps physics
            // by Time.fixedDeltaTime and damps spin by angularDrag.
            float dt = Time.deltaTime;
            foreach (Rigidbody rb in Object.live.OfType<Rigidbody>().Where(r => !r.destroyed && !r.isKinematic && Engine.InScene(r)).ToList())
            {
                if (rb.useGravity) rb.velocity += gravity * dt;
                if (rb.drag > 0f) rb.velocity *= Math.Max(0f, 1f - rb.drag * dt);
                Vector3 v = rb.velocity;
                if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
                if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
                if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
                rb.transform.position += v * dt;
                if (!rb.freezeRotation && rb.angularVelocity.sqrMagnitude > 0f)
                    rb.transform.rotation = Quaternion.AngleAxis(rb.angularVelocity.magnitude * Mathf.Rad2Deg * dt, rb.angularVelocity) * rb.transform.rotation;
            }

            var cols = Live(AllLayers).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.transform.root == b.transform.root && a.attachedRigidbody == b.attachedRigidbody) continue;
                    if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
                    if (!Overlap(a.bounds, b.bounds)) continue;
                    now.Add((a, b));
                }
            foreach (var pair in now)
            {
                string phase = touching.Contains(pair) ? "Stay" : "Enter";
                Send(pair.Item1, pair.Item2, phase);
            }
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                if (pair.Item1 && pair.Item2) Send(pair.Item1, pair.Item2, "Exit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(Collider a, Collider b, string phase)
        {
            if (!a || !b) return;
            // Trigger messages go out even when neither collider has a rigidbody, and collision
            // messages go out for a kinematic pair. Unity needs a rigidbody for triggers and a
            // non-kinematic one for collisions.
            bool trigger = a.isTrigger || b.isTrigger;
            if (trigger) { Notify(a, "OnTrigger" + phase, b); Notify(b, "OnTrigger" + phase, a); }
            else if (a.attachedRigidbody || b.attachedRigidbody)
            {
                Vector3 rv = (a.attachedRigidbody ? a.attachedRigidbody.velocity : Vector3.zero) - (b.attachedRigidbody ? b.attachedRigidbody.velocity : Vector3.zero);
                Vector3 p = a.ClosestPoint(b.bounds.center);
                Notify(a, "OnCollision" + phase, new Collision { collider = b, relativeVelocity = rv, contacts = new[] { new ContactPoint { point = p, normal = (a.bounds.center - b.bounds.center).normalized, thisCollider = a, otherCollider = b } } });
                Notify(b, "OnCollision" + phase, new Collision { collider = a, relativeVelocity = -rv, contacts = new[] { new ContactPoint { point = p, normal = (b.bounds.center - a.bounds.center).normalized, thisCollider = b, otherCollider = a } } });
            }
        }

        static void Notify(Collider c, string method, object arg)
        {
            if (!c) return;
            var rb = c.attachedRigidbody;
            GameObject target = rb ? rb.gameObject : c.gameObject;
            var gos = target == c.gameObject ? new[] { target } : new[] { c.gameObject, target };
            foreach (GameObject g in gos)
                foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
                    if (mb.isActiveAndEnabled && Engine.Has(mb, method)) Engine.Call(mb, method, arg);
        }
    }
}
