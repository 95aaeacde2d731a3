// Stand-in for the Unity engine's physics (not rebuilt): each live collider is a sphere about its object's
// position; overlaps give the trigger and collision messages; nothing moves by velocity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>The stand-in's size: the sphere's radius.</summary>
        public float radius = 1f;
        public PhysicMaterial material;
        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
        }
        internal bool Live { get { return enabled && gameObject.activeInHierarchy; } }
    }
    public class BoxCollider : Collider { }
    public class MeshCollider : Collider { }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Acceleration is added unchanged, like VelocityChange, and Force uses Time.deltaTime.
            // Unity scales both Force and Acceleration by its fixed physics time step.
            velocity += mode == ForceMode.Impulse ? force / mass : mode == ForceMode.Force ? force * Time.deltaTime / mass : force;
        }
        /// <summary>
        /// The position is ignored, so no spin results. Unity also adds torque about the centre of
        /// mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 away = transform.position - explosionPosition;
            float d = away.magnitude;
            if (d > explosionRadius) return;
            // The modifier tilts the push upward and the push is applied as an impulse. Unity
            // instead lowers the apparent explosion point by the modifier and uses ForceMode.Force
            // by default.
            AddForce((away.normalized + Vector3.up * upwardsModifier * 0.1f).normalized * explosionForce * (1 - d / explosionRadius), ForceMode.Impulse);
        }
    }

    public enum PhysicMaterialCombine { Average, Minimum, Multiply, Maximum }
    public class PhysicMaterial : Object
    {
        public float dynamicFriction, staticFriction, bounciness;
        public PhysicMaterialCombine frictionCombine, bounceCombine;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        /// <summary>The hit collider's Rigidbody object, else the collider's own.</summary>
        public Transform transform { get { if (collider == null) return null; Rigidbody r = collider.attachedRigidbody; return r ? r.transform : collider.transform; } }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Live() { return Engine.live.SelectMany(g => g.components).OfType<Collider>().Where(c => c.Live).ToList(); }

        internal static void Step()
        {
            List<Collider> cols = Live();
            List<Rigidbody> bodies = cols.Select(c => c.attachedRigidbody).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (bodies[i] && bodies[i] == bodies[j]) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (!a.Live || !b.Live) continue;
                    bool entered = !touching.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        string msg = entered ? "OnTriggerEnter" : "OnTriggerStay";
                        Engine.Send(a.gameObject, msg, b, true);
                        if (b.Live && a) Engine.Send(b.gameObject, msg, a, true);
                    }
                    else if (entered)
                    {
                        Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b }, true);
                        if (b.Live && a) Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a }, true);
                    }
                }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger))
                {
                    if (a && a.gameObject.activeInHierarchy) Engine.Send(a.gameObject, "OnTriggerExit", b, true);
                    if (b && b.gameObject.activeInHierarchy) Engine.Send(b.gameObject, "OnTriggerExit", a, true);
                }
            touching = now;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Live())
            {
                Vector3 oc = c.transform.position - origin;
                if (oc.magnitude <= c.radius) continue;
                float along = Vector3.Dot(oc, d);
                float miss2 = Vector3.Dot(oc, oc) - along * along;
                if (along < 0 || miss2 > c.radius * c.radius) continue;
                float t = along - (float)System.Math.Sqrt(c.radius * c.radius - miss2);
                if (t < best) { best = t; hitInfo = new RaycastHit { collider = c }; }
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Live().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
        }
    }
}
