// Stand-in for Unity's physics (UnityEngine): colliders, rigidbodies, contacts, layer masks and OverlapSphere; no simulation.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        // A collider without a shape of its own is a point at its object's position.
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    /// <summary>
    /// There is no mesh here, so a MeshCollider keeps the base point bounds at its object's
    /// position, while Unity uses the bounds of its mesh.
    /// </summary>
    public class MeshCollider : Collider { }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        // The world box (center and size scaled by lossyScale, turned by the rotation) and the axis-aligned box around it.
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 half = new Vector3(size.x * s.x, size.y * s.y, size.z * s.z) * 0.5f;
                Quaternion r = transform.rotation;
                Vector3 a = r * new Vector3(half.x, 0, 0), b = r * new Vector3(0, half.y, 0), c = r * new Vector3(0, 0, half.z);
                Vector3 extents = new Vector3(
                    Mathf.Abs(a.x) + Mathf.Abs(b.x) + Mathf.Abs(c.x),
                    Mathf.Abs(a.y) + Mathf.Abs(b.y) + Mathf.Abs(c.y),
                    Mathf.Abs(a.z) + Mathf.Abs(b.z) + Mathf.Abs(c.z));
                Vector3 world = transform.position + r * new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
                return new Bounds(world, extents * 2f);
            }
        }
    }

    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1f;
        public Vector3 velocity { get; set; }

        // A kinematic body ignores forces. Force and Acceleration act for one physics step of Unity's default 0.02 s.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            // Velocity changes as soon as this is called, while Unity gathers forces and applies
            // them only in the next physics step, so in Unity velocity read right after AddForce
            // still holds the old value.
            switch (mode)
            {
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
                case ForceMode.Force: velocity += force * 0.02f / mass; break;
                case ForceMode.Acceleration: velocity += force * 0.02f; break;
            }
        }
    }

    public struct ContactPoint
    {
        public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
        public Vector3 point { get; }
        public Vector3 normal { get; }
    }

    public class Collision
    {
        public Collision(Collider collider, Vector3 relativeVelocity, ContactPoint[] contacts)
        {
            this.collider = collider;
            this.relativeVelocity = relativeVelocity;
            this.contacts = contacts;
        }

        public Collider collider { get; }
        public Vector3 relativeVelocity { get; }
        public ContactPoint[] contacts { get; }
        /// <summary>
        /// This always gives the collider's object, while Unity gives the object of the other
        /// side's Rigidbody when it has one.
        /// </summary>
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        // The enabled colliders of active scene objects on the mask's layers whose bounds come within radius of position.
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> found = new List<Collider>();
            foreach (GameObject go in Engine.Objects)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is Collider col) || !col.enabled || col.destroyed) continue;
                    Bounds b = col.bounds;
                    Vector3 min = b.min, max = b.max;
                    Vector3 closest = new Vector3(
                        Mathf.Clamp(position.x, min.x, max.x),
                        Mathf.Clamp(position.y, min.y, max.y),
                        Mathf.Clamp(position.z, min.z, max.z));
                    if ((closest - position).magnitude <= radius) found.Add(col);
                }
            }
            return found.ToArray();
        }
    }
}
