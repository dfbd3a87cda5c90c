// Stand-in for UnityEngine's Rigidbody2D, Collider2D, BoxCollider2D and Collision2D (a plain 2D physics, no native code).
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        public bool isKinematic;

        // Run-time state: forces and spin wait for the next physics step.
        [NonSerialized] internal Vector2 pendingForce;
        [NonSerialized] internal float spin;

        // velocity += force / mass * 0.02, applied in the next physics step.
        public void AddForce(Vector2 force)
        {
            pendingForce = new Vector2(pendingForce.x + force.x, pendingForce.y + force.y);
        }

        // Spins the transform about z by the summed torque, in degrees per step.
        public void AddTorque(float torque)
        {
            spin += torque;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        // World box of the collider; false when it has no shape.
        internal virtual bool GetBounds(out Vector2 min, out Vector2 max)
        {
            min = max = new Vector2(0f, 0f);
            return false;
        }

        // The Rigidbody2D on this object or its nearest ancestor, or null.
        internal Rigidbody2D Body()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
                if (rb != null) return rb;
            }
            return null;
        }
    }

    // An axis-aligned box centred at position + offset * scale, size scaled by |scale|.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        internal override bool GetBounds(out Vector2 min, out Vector2 max)
        {
            Vector3 p = transform.position;
            Vector3 s = transform.lossyScale;
            float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
            float hx = Math.Abs(size.x * s.x) / 2f, hy = Math.Abs(size.y * s.y) / 2f;
            min = new Vector2(cx - hx, cy - hy);
            max = new Vector2(cx + hx, cy + hy);
            return true;
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; private set; }

        internal Collision2D(Collider2D other)
        {
            collider = other;
        }
    }
}
