// Stand-in for the Unity engine: transforms and box physics, not the engine itself.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A transform without parents: local and world rotation are the same.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    /// <summary>An axis-aligned box: centre relative to the transform's position, and size.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new(1, 1, 1);
        /// <summary>
        /// Bounds come from position, center and size alone, unlike Unity, where a BoxCollider
        /// turns with the transform's rotation and scales with its lossy scale.
        /// </summary>
        internal Vector3 Min => transform.position + center - size / 2;
        internal Vector3 Max => transform.position + center + size / 2;

        internal bool Overlaps(BoxCollider o) =>
            Min.x <= o.Max.x && o.Min.x <= Max.x && Min.y <= o.Max.y && o.Min.y <= Max.y && Min.z <= o.Max.z && o.Min.z <= Max.z;

        /// <summary>Distance along a unit direction at which the ray enters the box, or null; a ray starting inside misses.</summary>
        internal float? Enter(Vector3 origin, Vector3 dir)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
            float[] lo = { Min.x, Min.y, Min.z }, hi = { Max.x, Max.y, Max.z };
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return null;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            return near >= 0 && near <= far ? near : null;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> touching = new();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            foreach (BoxCollider box in Boxes().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0))
            {
                float? t = box.Enter(origin, dir);
                if (t <= maxDistance && (hitInfo.collider == null || t < hitInfo.distance))
                    hitInfo = new RaycastHit { point = origin + dir * t.Value, distance = t.Value, collider = box };
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) =>
            Raycast(start, end - start, out _, (end - start).magnitude, layerMask);

        static IEnumerable<BoxCollider> Boxes() => Engine.objects.ToList().SelectMany(o => o.components).OfType<BoxCollider>().Where(b => b.Live);

        /// <summary>OnTriggerEnter once when a trigger box starts to overlap another, Stay each frame, Exit when they part.</summary>
        internal static void SendTriggers()
        {
            List<BoxCollider> boxes = Boxes().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach (var pair in now) Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1.Live && p.Item2.Live)) Send(pair, "OnTriggerExit");
            touching = now;
        }

        static void Send((BoxCollider a, BoxCollider b) pair, string message)
        {
            foreach (Component c in pair.a.gameObject.components.ToList()) Engine.Send(c, message, pair.b);
            foreach (Component c in pair.b.gameObject.components.ToList()) Engine.Send(c, message, pair.a);
        }

        internal static void Reset() => touching.Clear();
    }
}
