// Stand-in for the Unity engine's 2D physics: gravity, boxes centred on their transforms, solid
// push-out and the enter messages, once a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force, Impulse,
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float step = mode == ForceMode2D.Force ? 0.02f : 1f;
            velocity = new Vector2(velocity.x + force.x * step, velocity.y + force.y * step);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Collision2D
    {
        public ContactPoint2D[] contacts;

        internal Collision2D(Vector2 normal)
        {
            contacts = new[] { new ContactPoint2D { normal = normal } };
        }
    }

    public static class Physics2D
    {
        const float Gravity = -9.81f;
        // Boxes this close still touch, so a body resting on another keeps its contact.
        const float Touch = 0.01f;
        static readonly bool[,] ignored = new bool[32, 32];
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            ignored[layer1, layer2] = ignore;
            ignored[layer2, layer1] = ignore;
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            var active = Engine.Active();
            foreach (var body in active.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.velocity.y += Gravity * body.gravityScale * dt;
                body.transform.position += (Vector3)body.velocity * dt;
            }
            var colliders = active.Select(g => g.GetComponent<BoxCollider2D>()).Where(c => c != null).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Meet(colliders[i], colliders[j]);
                }
            }
        }

        static void Meet(BoxCollider2D a, BoxCollider2D b)
        {
            var pair = (a, b);
            var body = a.GetComponent<Rigidbody2D>();
            if (body == null)
            {
                (a, b) = (b, a);
                body = a.GetComponent<Rigidbody2D>();
            }
            Vector3 d = a.transform.position - b.transform.position;
            float ox = (a.size.x + b.size.x) / 2 - Math.Abs(d.x);
            float oy = (a.size.y + b.size.y) / 2 - Math.Abs(d.y);
            bool trigger = a.isTrigger || b.isTrigger;
            float reach = trigger ? 0f : -Touch;
            // No exit or stay message is ever sent here, unlike Unity, which also calls
            // OnTriggerExit2D, OnCollisionExit2D and the Stay messages.
            if (body == null || ignored[a.gameObject.layer, b.gameObject.layer] || ox <= reach || oy <= reach)
            {
                contacts.Remove(pair);
                return;
            }
            bool enter = contacts.Add(pair);
            if (trigger)
            {
                if (enter)
                {
                    Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
                }
                return;
            }
            var normal = ox < oy ? new Vector2(d.x < 0 ? -1 : 1, 0) : new Vector2(0, d.y < 0 ? -1 : 1);
            // Only the body found first is pushed out, even when the other collider also has a
            // body, unlike Unity, which moves both dynamic bodies.
            a.transform.position += (Vector3)normal * Math.Max(0f, Math.Min(ox, oy));
            if (body.velocity.x * normal.x < 0)
            {
                body.velocity.x = 0;
            }
            if (body.velocity.y * normal.y < 0)
            {
                body.velocity.y = 0;
            }
            if (enter)
            {
                Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(normal));
                Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(new Vector2(-normal.x, -normal.y)));
            }
        }
    }
}
