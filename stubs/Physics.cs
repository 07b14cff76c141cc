// Stand-in for the Unity engine, not Unity itself: plain physics of axis-aligned boxes, with no physics engine behind it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    /// <summary>
    /// An axis-aligned box around its object; its rotation is not applied.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal Vector3 min { get { return transform.position + center - size / 2; } }
        internal Vector3 max { get { return transform.position + center + size / 2; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void MovePosition(Vector3 position) { transform.position = position; }

        /// <summary>
        /// Mass 1: the force is the acceleration.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
    }

    public class CharacterController : Component
    {
        /// <summary>
        /// Move shifts the position by the full motion and collides with nothing here, unlike
        /// Unity's CharacterController, which stops and slides against colliders.
        /// </summary>
        public void Move(Vector3 motion) { transform.position += motion; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>
        /// The nearest box that the ray enters; a box that holds the origin is passed over.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            var d = direction.normalized;
            foreach (var box in Engine.All<BoxCollider>())
            {
                Vector3 min = box.min, max = box.max;
                float enter = 0, exit = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    float lo = min[i], hi = max[i];
                    inside &= origin[i] >= lo && origin[i] <= hi;
                    if (d[i] == 0)
                    {
                        if (origin[i] < lo || origin[i] > hi) exit = -1;
                        continue;
                    }
                    float t1 = (lo - origin[i]) / d[i], t2 = (hi - origin[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (!inside && enter <= exit && (hitInfo.collider == null || enter < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, distance = enter };
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// One step: rigidbodies move by their velocity, then overlapping boxes (touching counts) are told.
        /// </summary>
        internal static void Step()
        {
            // The step applies no gravity and no collision response: bodies keep their velocity
            // and pass through each other, unlike a Unity Rigidbody with gravity on.
            foreach (var body in Engine.All<Rigidbody>())
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            var boxes = Engine.All<BoxCollider>();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
            // Only OnTriggerEnter, OnCollisionStay and OnCollisionExit are sent, with no Rigidbody
            // needed. Unity also sends OnCollisionEnter, OnTriggerStay and OnTriggerExit.
            foreach (var (a, b) in now)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    if (!touching.Contains((a, b))) Tell(a, b, "OnTriggerEnter", other => other);
                }
                else Tell(a, b, "OnCollisionStay", other => new Collision { gameObject = other.gameObject });
            }
            foreach (var (a, b) in touching.Except(now).Where(p => !p.Item1.isTrigger && !p.Item2.isTrigger))
                Tell(a, b, "OnCollisionExit", other => new Collision { gameObject = other.gameObject });
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
            for (int i = 0; i < 3; i++)
                if (aMax[i] < bMin[i] || bMax[i] < aMin[i]) return false;
            return true;
        }

        static void Tell(BoxCollider a, BoxCollider b, string message, Func<BoxCollider, object> argument)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var behaviour in self.gameObject.components.OfType<Behaviour>().ToList())
                    Engine.Send(behaviour, message, argument(other));
        }
    }
}
