// Stand-in for Unity's physics and cameras: colliders are boxes (position +/- lossyScale/2),
// a screen point (x, y) is the world point (x, y), and a camera's ray runs along +z from there.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            Vector3 sa = transform.lossyScale, sb = other.transform.lossyScale;
            return Math.Abs(a.x - b.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
                && Math.Abs(a.y - b.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
                && Math.Abs(a.z - b.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z);
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class WheelCollider : Collider
    {
        const float Radius = 0.5f;

        // Turns per minute of a wheel of radius 0.5 that rolled as far as its object moved in the last frame.
        public float rpm
        {
            get { return Time.deltaTime == 0 ? 0 : transform.lastMove.magnitude / Time.deltaTime / (2 * MathF.PI * Radius) * 60; }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collision
    {
        public readonly Collider collider;

        internal Collision(Collider other)
        {
            collider = other;
        }

        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct Ray
    {
        public Vector3 origin;

        public Ray(Vector3 origin)
        {
            this.origin = origin;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest active collider whose box the ray passes.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit
            {
                collider = Engine.Colliders()
                    .Where(c => Math.Abs(c.transform.position.x - ray.origin.x) * 2 < Math.Abs(c.transform.lossyScale.x)
                             && Math.Abs(c.transform.position.y - ray.origin.y) * 2 < Math.Abs(c.transform.lossyScale.y))
                    .OrderBy(c => c.transform.position.z - Math.Abs(c.transform.lossyScale.z) / 2)
                    .FirstOrDefault()
            };
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
                return obj == null ? null : obj.GetComponent<Camera>();
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, float.NegativeInfinity));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }
    }
}
