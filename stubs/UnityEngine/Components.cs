// Stand-in for Unity's components and assets (not Unity's code): plain x-z physics, and
// renderers, sounds, animations, text and textures that hold their state and draw nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Moves its object by its velocity each frame, never below the ground plane y = 0.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>
    /// A circle on the x-z plane.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        public Transform transform;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> Touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// The nearest collider that the ray crosses within distance, not the one it starts in.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            double L = Math.Sqrt(direction.x * direction.x + direction.z * direction.z), Best = distance;
            if (L == 0)
                return false;
            foreach (Collider C in Engine.Colliders)
            {
                if (!C.gameObject.active)
                    continue;
                Vector3 P = C.transform.position;
                double Ox = P.x - origin.x, Oz = P.z - origin.z, R2 = C.radius * C.radius;
                double Along = (Ox * direction.x + Oz * direction.z) / L, Aside = Ox * Ox + Oz * Oz - Along * Along;
                if (Ox * Ox + Oz * Oz < R2 || Along < 0 || Aside > R2 || Along - Math.Sqrt(R2 - Aside) > Best)
                    continue;
                Best = Along - Math.Sqrt(R2 - Aside);
                hitInfo.collider = C;
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// Moves the bodies, then sends OnTriggerEnter (either collider a trigger) or
        /// OnCollisionEnter to both colliders of each pair that starts to overlap, at least one of
        /// them with a rigidbody, and OnTriggerExit to a trigger pair that parts.
        /// </summary>
        internal static void Step(float Delta)
        {
            foreach (Rigidbody B in Engine.Bodies.ToArray())
                if (B.gameObject.active)
                {
                    Vector3 P = B.transform.position + B.velocity * Delta;
                    P.y = Math.Max(P.y, 0);
                    B.transform.position = P;
                }
            Collider[] All = Engine.Colliders.Where(C => C.gameObject.active).ToArray();
            Vector3[] At = All.Select(C => C.transform.position).ToArray();
            int[] Order = Enumerable.Range(0, All.Length).OrderBy(I => At[I].x - All[I].radius).ToArray();
            HashSet<(Collider, Collider)> Now = new HashSet<(Collider, Collider)>();
            for (int I = 0; I < Order.Length; I++)
            {
                int A = Order[I];
                for (int J = I + 1; J < Order.Length && At[Order[J]].x - All[Order[J]].radius <= At[A].x + All[A].radius; J++)
                {
                    int B = Order[J];
                    float Dx = At[A].x - At[B].x, Dz = At[A].z - At[B].z, R = All[A].radius + All[B].radius;
                    if (Dx * Dx + Dz * Dz < R * R && ((bool)All[A].rigidbody || (bool)All[B].rigidbody))
                        Now.Add(All[A].Id < All[B].Id ? (All[A], All[B]) : (All[B], All[A]));
                }
            }
            foreach ((Collider, Collider) P in Now)
                if (!Touching.Contains(P))
                    Touch(P.Item1, P.Item2, "Enter");
            foreach ((Collider, Collider) P in Touching)
                if (!Now.Contains(P) && P.Item1 && P.Item2 && P.Item1.gameObject.active && P.Item2.gameObject.active)
                    Touch(P.Item1, P.Item2, "Exit");
            Touching = Now;
        }

        static void Touch(Collider A, Collider B, string Phase)
        {
            if (A.isTrigger || B.isTrigger)
            {
                Engine.SendAll(A.gameObject, "OnTrigger" + Phase, B);
                Engine.SendAll(B.gameObject, "OnTrigger" + Phase, A);
            }
            else if (Phase == "Enter")
            {
                Engine.SendAll(A.gameObject, "OnCollisionEnter", new Collision { transform = B.transform });
                Engine.SendAll(B.gameObject, "OnCollisionEnter", new Collision { transform = A.transform });
            }
        }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// No sound device here: playing is a no-op.
    /// </summary>
    public class AudioSource : Component
    {
        public float pitch = 1;

        public void Play()
        {
        }
    }

    /// <summary>
    /// Clips are names only; each has a state whose speed the scripts set.
    /// </summary>
    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> States = new Dictionary<string, AnimationState>();

        public void Play(string animation)
        {
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState S;
                if (!States.TryGetValue(name, out S))
                    States[name] = S = new AnimationState();
                return S;
            }
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public int width;
        public int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Font : Object
    {
    }
}
