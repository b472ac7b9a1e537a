// Stand-in for Unity's Transform, Vector3 and Quaternion: a parent chain with local position,
// rotation and scale; the math is System.Numerics' (rotation about y turns +z towards +x, as in Unity).
using System;
using System.Globalization;
using Num = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return Num.Vector3.Distance(this, Num.Vector3.Zero); } }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static float Angle(Vector3 from, Vector3 to)
        {
            double cos = Num.Vector3.Dot(Num.Vector3.Normalize(from), Num.Vector3.Normalize(to));
            // A zero vector gives NaN here, since normalizing it yields NaN; Unity's Angle returns
            // 0 for it.
            return (float)(Math.Acos(Math.Clamp(cos, -1, 1)) * 180 / Math.PI);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static implicit operator Num.Vector3(Vector3 v) { return new Num.Vector3(v.x, v.y, v.z); }
        public static implicit operator Vector3(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    public struct Quaternion
    {
        internal Num.Quaternion value;

        internal Quaternion(Num.Quaternion value)
        {
            this.value = value;
        }

        public static Quaternion identity { get { return new Quaternion(Num.Quaternion.Identity); } }

        // Unity's order: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = MathF.PI / 180;
            return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(Num.Quaternion.Inverse(q.value));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.value * b.value); }
        public static Vector3 operator *(Quaternion q, Vector3 v) { return Num.Vector3.Transform(v, q.value); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 local;
        Quaternion localRot = Quaternion.identity;
        Vector3 scale = new Vector3(1, 1, 1);
        internal Vector3 lastPosition, lastMove;

        // The world position stays when the parent changes.
        public Transform parent
        {
            get { return parentTransform; }
            // Only the world position is kept: local rotation and scale stay as they were, whereas
            // Unity's parent setter also keeps the world rotation and scale.
            set { Vector3 world = position; parentTransform = value; position = world; }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }

        public Vector3 lossyScale
        {
            // Scales multiply axis by axis, ignoring rotation, which Unity's lossyScale accounts
            // for under a rotated, unevenly scaled parent.
            get { return parentTransform == null ? scale : (Vector3)((Num.Vector3)parentTransform.lossyScale * scale); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? local : parentTransform.position + parentTransform.rotation * (Vector3)((Num.Vector3)parentTransform.lossyScale * local); }
            set
            {
                if (parentTransform == null)
                    local = value;
                else
                    local = (Num.Vector3)(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position)) / parentTransform.lossyScale;
            }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target)
        {
            Num.Vector3 look = Num.Vector3.Normalize(target.position - position);
            float yaw = MathF.Atan2(look.X, look.Z);
            float pitch = -MathF.Asin(Math.Clamp(look.Y, -1, 1));
            rotation = new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0));
        }
    }
}
