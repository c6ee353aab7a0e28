// Stands in for Unity's physics engine, which can't run here: sphere colliders, rigidbodies that
// move by their velocity, raycasts and the collision and trigger messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent) if (t.rigidbody) return t.rigidbody;
                return null;
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // An impulse on a body of unit mass.
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Transform transform;
        public Rigidbody rigidbody;
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    public static class Physics
    {
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        static List<Collider> Colliders() { return Host.Active().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList(); }

        // The nearest enabled collider of an active object on the segment.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            foreach (Collider c in Colliders())
            {
                Vector3 m = origin - c.transform.position;
                float b = Vector3.Dot(m, d), disc = b * b - Vector3.Dot(m, m) + c.radius * c.radius;
                float t = disc < 0 ? -1 : -b - (float)System.Math.Sqrt(disc);
                if (t < 0 || t > distance) continue;
                distance = t;
                hit.point = origin + d * t;
                hit.normal = (hit.point - c.transform.position).normalized;
                hit.transform = c.transform;
                hit.rigidbody = c.attachedRigidbody;
            }
            return hit.transform != null;
        }

        internal static void Step(float dt)
        {
            // Bodies move only by their velocity: there is no gravity, drag or collision response,
            // all of which Unity's physics applies.
            foreach (Rigidbody body in Host.Active().SelectMany(g => g.components.OfType<Rigidbody>()).ToList()) body.transform.position += body.velocity * dt;
            List<Collider> all = Colliders();
            List<Rigidbody> bodies = all.Select(c => c.attachedRigidbody).ToList();
            var now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (var i = 0; i < all.Count; ++i)
                for (var j = 0; bodies[i] && j < all.Count; ++j)
                {
                    Collider a = all[i], b = all[j];
                    if (bodies[i] == bodies[j] || (bodies[j] && a.id > b.id)) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    var pair = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(pair);
                    if (!touching.Contains(pair)) Touch(a, b);
                }
            touching = now;
        }

        // Sent once, when the two start to touch.
        static void Touch(Collider a, Collider b)
        {
            // Only the enter messages exist here; Unity also sends stay and exit messages for
            // triggers and collisions.
            if (a.isTrigger || b.isTrigger)
            {
                Host.Send(a.gameObject, "OnTriggerEnter", b);
                Host.Send(b.gameObject, "OnTriggerEnter", a);
                return;
            }
            Vector3 n = (a.transform.position - b.transform.position).normalized;
            Vector3 p = b.transform.position + n * b.radius;
            Host.Send(a.gameObject, "OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { point = p, normal = n } } });
            Host.Send(b.gameObject, "OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { point = p, normal = -n } } });
        }
    }
}
