// Stand-in for the Unity engine's physics, just what the bounce needs: bodies that move by their
// velocity and gravity in each fixed step, and axis-aligned boxes that raise OnTriggerEnter, then
// OnTriggerStay while they overlap, on both objects.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        private static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        internal static void Step(float dt)
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (GameObject go in Engine.Objects.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body != null && !body.isKinematic)
                {
                    if (body.useGravity)
                    {
                        body.velocity += gravity * dt;
                    }
                    go.transform.position += body.velocity * dt;
                    go.transform.eulerAngles += body.angularVelocity * (57.29578f * dt);
                }
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box != null && box.enabled)
                {
                    boxes.Add(box);
                }
            }

            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            foreach (BoxCollider a in boxes)
            {
                if (a.attachedRigidbody == null)
                {
                    continue;
                }
                foreach (BoxCollider b in boxes)
                {
                    bool bothBodies = b.attachedRigidbody != null;
                    // Two solid boxes that overlap are skipped with no message and no push apart,
                    // where Unity would separate them and send OnCollisionEnter.
                    if (a == b || (bothBodies && b.GetHashCode() < a.GetHashCode()) || (!a.isTrigger && !b.isTrigger) || !Overlap(a, b))
                    {
                        continue;
                    }
                    touching.Add((a, b));
                    string message = _touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                    Notify(a, b, message);
                    Notify(b, a, message);
                }
            }
            // A pair that no longer overlaps is dropped here without any message, whereas Unity
            // sends OnTriggerExit when an overlap ends.
            _touching = touching;
        }

        internal static void Reset()
        {
            _touching.Clear();
        }

        private static void Notify(Collider self, Collider other, string message)
        {
            if (self.IsDestroyed)
            {
                return;
            }
            foreach (Component component in self.gameObject.Components.ToArray())
            {
                if (!component.IsDestroyed)
                {
                    Engine.Send(component, message, other);
                }
            }
        }

        private static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 aCentre = a.transform.position;
            Vector3 bCentre = b.transform.position;
            Vector3 aHalf = a.WorldSize / 2f;
            Vector3 bHalf = b.WorldSize / 2f;
            return System.Math.Abs(aCentre.x - bCentre.x) < aHalf.x + bHalf.x
                && System.Math.Abs(aCentre.y - bCentre.y) < aHalf.y + bHalf.y
                && System.Math.Abs(aCentre.z - bCentre.z) < aHalf.z + bHalf.z;
        }
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public bool useGravity { get; set; } = true;

        public bool isKinematic { get; set; }

        /// <summary>
        /// A force over one fixed step.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            // Mass is ignored, as if every body weighed 1, while Unity's default force mode
            // divides the force by the body's mass.
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal Vector3 WorldSize
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return Vector3.Scale(size, new Vector3(System.Math.Abs(scale.x), System.Math.Abs(scale.y), System.Math.Abs(scale.z)));
            }
        }
    }
}
