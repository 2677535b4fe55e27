// A stand-in for the Unity engine, written from its callers: box colliders, ray casts and the
// enter messages. No forces are simulated: the host moves bodies and sets wheel rpm.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 Min { get { return transform.position + center - size * 0.5f; } }
        internal Vector3 Max { get { return transform.position + center + size * 0.5f; } }
    }

    // An axis-aligned box round the object's position.
    public class BoxCollider : Collider { }

    public enum RigidbodyConstraints { FreezeRotationY = 32 }

    public class Rigidbody : Component
    {
        public bool isKinematic, freezeRotation;
        public float mass = 1f, drag;
        public Vector3 centerOfMass, velocity;
        public RigidbodyConstraints constraints;
    }

    public class WheelCollider : Component
    {
        public float rpm, radius = 0.5f, motorTorque, brakeTorque, steerAngle;
    }

    public class Collision
    {
        public Collider collider;

        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;

        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

        static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject g in GameObject.scene)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider) list.Add((Collider)c);
            return list;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

        // The nearest collider that the ray crosses within distance (slab test on each box).
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float best = distance;
            foreach (Collider c in Colliders())
            {
                float near = 0f, far = best;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] min = { c.Min.x, c.Min.y, c.Min.z }, max = { c.Max.x, c.Max.y, c.Max.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-9f)
                    {
                        if (o[i] < min[i] || o[i] > max[i]) near = far + 1;
                        continue;
                    }
                    float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && (hitInfo.collider == null || near < best))
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        // Two colliders that begin to overlap, one of them with a rigidbody: OnTriggerEnter if
        // either is a trigger, else OnCollisionEnter, sent to the scripts of both.
        internal static void Contacts()
        {
            List<Collider> all = Colliders();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Any rigidbody counts here, kinematic or not, so a pair whose only rigidbody
                    // is kinematic still gets OnCollisionEnter. In Unity a collision message needs
                    // a non-kinematic rigidbody, although trigger messages accept kinematic ones.
                    if (a.gameObject == b.gameObject || a.rigidbody == null && b.rigidbody == null) continue;
                    if (a.Min.x >= b.Max.x || b.Min.x >= a.Max.x || a.Min.y >= b.Max.y || b.Min.y >= a.Max.y || a.Min.z >= b.Max.z || b.Min.z >= a.Max.z) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    Enter(a, b);
                    Enter(b, a);
                }
            touching = now;
        }

        static void Enter(Collider self, Collider other)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour)
                {
                    if (trigger) Engine.Send((MonoBehaviour)c, "OnTriggerEnter", other);
                    else Engine.Send((MonoBehaviour)c, "OnCollisionEnter", new Collision { collider = other });
                }
        }
    }
}
