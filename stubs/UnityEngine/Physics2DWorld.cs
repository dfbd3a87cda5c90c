// Stand-in for UnityEngine's 2D physics step: moves the bodies, pushes them out of static boxes, sends the contact messages.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Physics2DWorld
    {
        // Boxes this close count as touching, so a body resting on the ground stays in contact.
        const float Touch = 0.01f;
        const float MinPush = 1e-5f;

        // The contacts of the last step: (first, second) -> true for a trigger pair.
        static Dictionary<(Collider2D, Collider2D), bool> contacts = NewContacts();

        internal static void Reset()
        {
            contacts.Clear();
            Physics2D.gravity = Physics2D.DefaultGravity;
        }

        internal static void Step(float dt)
        {
            List<Rigidbody2D> bodies = new List<Rigidbody2D>(Engine.ActiveComponents<Rigidbody2D>());
            foreach (Rigidbody2D b in bodies) Integrate(b, dt);

            // The enabled colliders with a shape, and their bodies.
            List<Collider2D> cols = new List<Collider2D>();
            Dictionary<Collider2D, Rigidbody2D> bodyOf = new Dictionary<Collider2D, Rigidbody2D>(ReferenceEqualityComparer.Instance);
            foreach (Collider2D c in Engine.ActiveComponents<Collider2D>())
            {
                Vector2 mn, mx;
                if (c == null || !c.enabled || !c.GetBounds(out mn, out mx)) continue;
                cols.Add(c);
                bodyOf[c] = c.Body();
            }

            // Bodies are pushed out only of solid colliders that have no Rigidbody2D, and
            // kinematic bodies are not pushed at all. Two dynamic bodies therefore pass through
            // each other here, where Unity's solver would keep them apart.
            PushOut(cols, bodyOf);

            // Find the touching pairs (sorted on the box's left edge, ties in creation order).
            int n = cols.Count;
            Vector2[] min = new Vector2[n], max = new Vector2[n];
            int[] order = new int[n];
            for (int i = 0; i < n; i++) { cols[i].GetBounds(out min[i], out max[i]); order[i] = i; }
            Array.Sort(order, (p, q) => min[p].x != min[q].x ? min[p].x.CompareTo(min[q].x) : p.CompareTo(q));

            List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
            for (int oi = 0; oi < n; oi++)
            {
                int i = order[oi];
                for (int oj = oi + 1; oj < n; oj++)
                {
                    int j = order[oj];
                    if (min[j].x > max[i].x + Touch) break;
                    if (min[j].y > max[i].y + Touch || min[i].y > max[j].y + Touch) continue;
                    Rigidbody2D bi = bodyOf[cols[i]], bj = bodyOf[cols[j]];
                    if ((object)bi == null && (object)bj == null) continue;
                    if ((object)bi == (object)bj) continue;
                    now.Add(i < j ? (cols[i], cols[j]) : (cols[j], cols[i]));
                }
            }

            // Messages: ends first (a side gone, inactive or disabled just drops), then starts and stays.
            Dictionary<(Collider2D, Collider2D), bool> next = NewContacts();
            foreach ((Collider2D, Collider2D) pair in now)
                next[pair] = pair.Item1.isTrigger || pair.Item2.isTrigger;
            foreach (KeyValuePair<(Collider2D, Collider2D), bool> old in contacts)
            {
                bool trigger;
                if (next.TryGetValue(old.Key, out trigger) && trigger == old.Value) continue;
                Collider2D a = old.Key.Item1, b = old.Key.Item2;
                if (!Alive(a) || !Alive(b)) continue;
                Send(a, b, old.Value ? "OnTriggerExit2D" : "OnCollisionExit2D", old.Value);
            }
            foreach ((Collider2D, Collider2D) pair in now)
            {
                bool trigger = next[pair], was;
                bool had = contacts.TryGetValue(pair, out was) && was == trigger;
                // Trigger pairs get Enter and then Stay on each later step. A lasting collision
                // pair gets only its Enter, whereas Unity also sends OnCollisionStay2D on every
                // step the collision lasts.
                if (trigger) Send(pair.Item1, pair.Item2, had ? "OnTriggerStay2D" : "OnTriggerEnter2D", true);
                else if (!had) Send(pair.Item1, pair.Item2, "OnCollisionEnter2D", false);
            }
            contacts = next;
        }

        // Gravity and pending forces on a dynamic body, then its move and spin.
        static void Integrate(Rigidbody2D b, float dt)
        {
            if (!b.isKinematic)
            {
                float m = b.mass != 0f ? b.mass : 1f;
                b.velocity = new Vector2(
                    b.velocity.x + Physics2D.gravity.x * b.gravityScale * dt + b.pendingForce.x / m * 0.02f,
                    b.velocity.y + Physics2D.gravity.y * b.gravityScale * dt + b.pendingForce.y / m * 0.02f);
                if (b.spin != 0f) b.transform.rotation = Quaternion.Euler(0f, 0f, b.spin) * b.transform.rotation;
            }
            b.pendingForce = new Vector2(0f, 0f);
            Vector3 p = b.transform.position;
            b.transform.position = new Vector3(p.x + b.velocity.x * dt, p.y + b.velocity.y * dt, p.z);
        }

        // Each dynamic body leaves the solid colliders without a body, deepest overlap first,
        // along the shallower axis; its velocity into that collider is zeroed.
        static void PushOut(List<Collider2D> cols, Dictionary<Collider2D, Rigidbody2D> bodyOf)
        {
            List<Collider2D> statics = new List<Collider2D>();
            Dictionary<Rigidbody2D, List<Collider2D>> moving = new Dictionary<Rigidbody2D, List<Collider2D>>(ReferenceEqualityComparer.Instance);
            foreach (Collider2D c in cols)
            {
                if (c.isTrigger) continue;
                Rigidbody2D b = bodyOf[c];
                if ((object)b == null) { statics.Add(c); continue; }
                if (b.isKinematic) continue;
                List<Collider2D> own;
                if (!moving.TryGetValue(b, out own)) moving[b] = own = new List<Collider2D>();
                own.Add(c);
            }
            if (statics.Count == 0) return;
            Vector2[] smin = new Vector2[statics.Count], smax = new Vector2[statics.Count];
            for (int i = 0; i < statics.Count; i++) statics[i].GetBounds(out smin[i], out smax[i]);

            foreach (KeyValuePair<Rigidbody2D, List<Collider2D>> entry in moving)
            {
                Rigidbody2D body = entry.Key;
                for (int pass = 0; pass < 8; pass++)
                {
                    float bestArea = 0f, ox = 0f, oy = 0f, dirX = 0f, dirY = 0f;
                    foreach (Collider2D c in entry.Value)
                    {
                        Vector2 mn, mx;
                        c.GetBounds(out mn, out mx);
                        for (int s = 0; s < statics.Count; s++)
                        {
                            float x = Math.Min(mx.x, smax[s].x) - Math.Max(mn.x, smin[s].x);
                            float y = Math.Min(mx.y, smax[s].y) - Math.Max(mn.y, smin[s].y);
                            if (x <= MinPush || y <= MinPush || x * y <= bestArea) continue;
                            bestArea = x * y; ox = x; oy = y;
                            dirX = (mn.x + mx.x) >= (smin[s].x + smax[s].x) ? 1f : -1f;
                            dirY = (mn.y + mx.y) >= (smin[s].y + smax[s].y) ? 1f : -1f;
                        }
                    }
                    if (bestArea <= 0f) break;
                    Vector3 p = body.transform.position;
                    if (ox < oy)
                    {
                        body.transform.position = new Vector3(p.x + ox * dirX, p.y, p.z);
                        if (body.velocity.x * dirX < 0f) body.velocity = new Vector2(0f, body.velocity.y);
                    }
                    else
                    {
                        body.transform.position = new Vector3(p.x, p.y + oy * dirY, p.z);
                        if (body.velocity.y * dirY < 0f) body.velocity = new Vector2(body.velocity.x, 0f);
                    }
                }
            }
        }

        static Dictionary<(Collider2D, Collider2D), bool> NewContacts()
        {
            return new Dictionary<(Collider2D, Collider2D), bool>(new SamePair());
        }

        // Pairs of the same two collider instances, in either order (whatever Object's equality says of destroyed ones).
        class SamePair : IEqualityComparer<(Collider2D, Collider2D)>
        {
            public bool Equals((Collider2D, Collider2D) p, (Collider2D, Collider2D) q)
            {
                return ReferenceEquals(p.Item1, q.Item1) && ReferenceEquals(p.Item2, q.Item2)
                    || ReferenceEquals(p.Item1, q.Item2) && ReferenceEquals(p.Item2, q.Item1);
            }

            public int GetHashCode((Collider2D, Collider2D) p)
            {
                return RuntimeHelpers.GetHashCode(p.Item1) ^ RuntimeHelpers.GetHashCode(p.Item2);
            }
        }

        static bool Alive(Collider2D c)
        {
            return c != null && c.gameObject != null && c.enabled && c.gameObject.activeInHierarchy;
        }

        // To each side: its collider's object, and its body's object when that differs.
        static void Send(Collider2D a, Collider2D b, string message, bool trigger)
        {
            SendTo(a, b, message, trigger);
            SendTo(b, a, message, trigger);
        }

        static void SendTo(Collider2D self, Collider2D other, string message, bool trigger)
        {
            if (!Alive(self) || other == null) return;
            object arg = trigger ? (object)other : new Collision2D(other);
            GameObject go = self.gameObject;
            go.SendInternal(message, arg);
            Rigidbody2D body = self.Body();
            if (body != null && body.gameObject != go && body.gameObject.activeInHierarchy)
                body.gameObject.SendInternal(message, arg);
        }
    }
}
