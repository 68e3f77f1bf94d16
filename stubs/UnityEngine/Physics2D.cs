// Stand-in for the Unity engine: 2D physics with axis-aligned box colliders, gravity, push-out,
// floor friction and the enter messages, with only the members that the game's scripts and the
// host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Rigidbody2D : Component {
        public Vector2 velocity;
        /// <summary>A kinematic body doesn't move by itself, but still meets triggers.</summary>
        public bool isKinematic;
        internal HashSet<Collider2D> contacts = new HashSet<Collider2D>();

        /// <summary>As Unity's default force mode: the force acts on a mass of 1 for one physics step.</summary>
        public void AddForce(Vector2 force) {
            velocity.x += force.x * Engine.fixedDeltaTime;
            velocity.y += force.y * Engine.fixedDeltaTime;
        }
    }

    /// <summary>A box of size around the offset; the offset turns with the object's z rotation.</summary>
    public class Collider2D : Component {
        public Vector2 size = new Vector2(1, 1), offset;
        public bool isTrigger;

        internal Vector2 center {
            get {
                float angle = transform.eulerAngles.z * MathF.PI / 180f;
                Vector3 p = transform.position;
                return new Vector2(p.x + offset.x * MathF.Cos(angle) - offset.y * MathF.Sin(angle),
                                   p.y + offset.x * MathF.Sin(angle) + offset.y * MathF.Cos(angle));
            }
        }
    }

    public class Collision2D {
        internal Collision2D(GameObject other) { gameObject = other; }
        /// <summary>The other object of the contact.</summary>
        public GameObject gameObject { get; }
    }

    public static class Physics2D {
        const float Gravity = -9.81f, Friction = 0.5f, Touch = 0.001f;

        /// <summary>
        /// Moves the dynamic bodies, then, for each body's collider, sends the enter message for
        /// each collider that it starts to touch (solid) or overlap (trigger).
        /// </summary>
        internal static void Step(float dt) {
            List<Rigidbody2D> bodies = Object.InScene<Rigidbody2D>().ToList();
            List<Collider2D> colliders = Object.InScene<Collider2D>().ToList();
            foreach (Rigidbody2D body in bodies.Where(b => !b.isKinematic)) {
                body.velocity.y += Gravity * dt;
                body.transform.position += new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0);
            }
            foreach (Rigidbody2D body in bodies) {
                Collider2D mine = body.GetComponent<Collider2D>();
                if (!body || !mine) continue;
                HashSet<Collider2D> touching = new HashSet<Collider2D>();
                bool grounded = false;
                foreach (Collider2D other in colliders) {
                    if (!other || other.gameObject == body.gameObject) continue;
                    Vector2 a = mine.center, b = other.center;
                    float ox = (mine.size.x + other.size.x) / 2 - Math.Abs(a.x - b.x);
                    float oy = (mine.size.y + other.size.y) / 2 - Math.Abs(a.y - b.y);
                    bool solid = !mine.isTrigger && !other.isTrigger;
                    if (solid ? ox <= -Touch || oy <= -Touch : ox <= 0 || oy <= 0) continue;
                    if (solid && !body.isKinematic) grounded |= PushOut(body, ox, oy, a, b);
                    touching.Add(other);
                    if (body.contacts.Contains(other)) continue;
                    if (!body.isKinematic) Debug.Log(body.name + " hits " + other.name);
                    if (solid) {
                        SendAll(body.gameObject, "OnCollisionEnter2D", new Collision2D(other.gameObject));
                        SendAll(other.gameObject, "OnCollisionEnter2D", new Collision2D(body.gameObject));
                    }
                    else {
                        SendAll(body.gameObject, "OnTriggerEnter2D", other);
                        SendAll(other.gameObject, "OnTriggerEnter2D", mine);
                    }
                }
                body.contacts = touching;
                // Resting on top of a solid collider: friction takes the horizontal speed to exactly 0.
                if (grounded && body.velocity.y == 0f) {
                    float loss = Friction * -Gravity * dt;
                    body.velocity.x = Math.Abs(body.velocity.x) <= loss ? 0f : body.velocity.x - Math.Sign(body.velocity.x) * loss;
                }
            }
        }

        /// <summary>
        /// Pushes the body out along the shallower axis and drops its speed into the other
        /// collider. Returns whether the body stands on top of it.
        /// </summary>
        static bool PushOut(Rigidbody2D body, float ox, float oy, Vector2 a, Vector2 b) {
            if (oy <= ox) {
                float side = a.y > b.y ? 1 : -1;
                if (oy > 0) body.transform.position += new Vector3(0, side * oy, 0);
                if (body.velocity.y * side < 0) body.velocity.y = 0;
                return side > 0;
            }
            // Off a side it leaves a small gap, so sliding down past the corner is no new contact.
            float dir = a.x > b.x ? 1 : -1;
            body.transform.position += new Vector3(dir * (ox + 2 * Touch), 0, 0);
            if (body.velocity.x * dir < 0) body.velocity.x = 0;
            return false;
        }

        static void SendAll(GameObject target, string message, object arg) {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList()) script.Send(message, arg);
        }
    }
}
