// Stand-in for UnityEngine's Physics2D: gravity and the area queries over the scene's colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        internal static readonly Vector2 DefaultGravity = new Vector2(0f, -9.81f);
        public static Vector2 gravity = DefaultGravity;

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return OverlapCircleAll(point, radius, layerMask, float.NegativeInfinity, float.PositiveInfinity);
        }

        // Colliders whose box holds a point within radius of the centre (closest point test).
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask, float minDepth, float maxDepth)
        {
            List<Collider2D> hits = new List<Collider2D>();
            foreach (Collider2D c in Candidates(layerMask, minDepth, maxDepth))
            {
                Vector2 min, max;
                if (!c.GetBounds(out min, out max)) continue;
                float dx = point.x - Math.Clamp(point.x, min.x, max.x);
                float dy = point.y - Math.Clamp(point.y, min.y, max.y);
                if (dx * dx + dy * dy <= radius * radius) hits.Add(c);
            }
            return hits.ToArray();
        }

        // The first collider whose box meets the rectangle with corners a and b, or null.
        public static Collider2D OverlapArea(Vector2 a, Vector2 b)
        {
            float x0 = Math.Min(a.x, b.x), x1 = Math.Max(a.x, b.x);
            float y0 = Math.Min(a.y, b.y), y1 = Math.Max(a.y, b.y);
            foreach (Collider2D c in Candidates(-1, float.NegativeInfinity, float.PositiveInfinity))
            {
                Vector2 min, max;
                if (!c.GetBounds(out min, out max)) continue;
                if (min.x <= x1 && max.x >= x0 && min.y <= y1 && max.y >= y0) return c;
            }
            return null;
        }

        // Enabled colliders on active scene objects, in creation order, on the mask's layers and in depth.
        static IEnumerable<Collider2D> Candidates(int layerMask, float minDepth, float maxDepth)
        {
            foreach (Collider2D c in Engine.ActiveComponents<Collider2D>())
            {
                if (c == null || !c.enabled) continue;
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float z = c.transform.position.z;
                if (z < minDepth || z > maxDepth) continue;
                yield return c;
            }
        }
    }
}
