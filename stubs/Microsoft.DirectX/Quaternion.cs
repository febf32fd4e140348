// Stand-in for Managed DirectX, written for running AViD under Mono.
using System;

namespace Microsoft.DirectX
{
    /// <summary>
    /// A rotation as a quaternion (X, Y, Z vector part, W scalar part).
    /// </summary>
    public struct Quaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>No rotation.</summary>
        public static Quaternion Identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        /// <summary>Scales this quaternion to length 1; a zero quaternion stays zero.</summary>
        public void Normalize()
        {
            float length = (float)Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
            if (length > 0f)
            {
                X /= length;
                Y /= length;
                Z /= length;
                W /= length;
            }
        }

        /// <summary>
        /// The rotation by <paramref name="angle"/> radians about <paramref name="axis"/>, in the
        /// same direction as <see cref="Matrix.RotationAxis"/>.
        /// </summary>
        public static Quaternion RotationAxis(Vector3 axis, float angle)
        {
            axis.Normalize();
            float s = (float)Math.Sin(angle / 2.0);
            return new Quaternion(axis.X * s, axis.Y * s, axis.Z * s, (float)Math.Cos(angle / 2.0));
        }
    }
}
