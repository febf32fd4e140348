// Stand-in for Managed DirectX, written for running AViD under Mono.
using System;
using Microsoft.DirectX.Direct3D;

namespace Microsoft.DirectX
{
    /// <summary>
    /// A point or direction in 3D. Transforms treat it as a row vector: v' = v * M.
    /// </summary>
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>The zero vector.</summary>
        public static Vector3 Empty
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public float Length()
        {
            return (float)Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        /// <summary>Scales this vector to length 1; a zero vector stays zero.</summary>
        public void Normalize()
        {
            float length = Length();
            if (length > 0f)
            {
                X /= length;
                Y /= length;
                Z /= length;
            }
        }

        /// <summary>Multiplies this vector by <paramref name="scale"/>.</summary>
        public void Scale(float scale)
        {
            X *= scale;
            Y *= scale;
            Z *= scale;
        }

        /// <summary>Transforms this point by <paramref name="m"/>, dividing by the resulting w.</summary>
        public void TransformCoordinate(Matrix m)
        {
            this = TransformCoordinate(this, m);
        }

        /// <summary>Transforms this direction by the upper 3x3 part of <paramref name="m"/>.</summary>
        public void TransformNormal(Matrix m)
        {
            this = TransformNormal(this, m);
        }

        /// <summary>
        /// Turns this screen point (X, Y in pixels, Z a depth from MinZ to MaxZ of the viewport)
        /// back into the space that <paramref name="world"/> maps from.
        /// </summary>
        public void Unproject(Viewport viewport, Matrix projection, Matrix view, Matrix world)
        {
            float depthRange = viewport.MaxZ - viewport.MinZ;
            Vector3 ndc = new Vector3(
                (X - viewport.X) / viewport.Width * 2f - 1f,
                1f - (Y - viewport.Y) / viewport.Height * 2f,
                depthRange != 0f ? (Z - viewport.MinZ) / depthRange : Z);
            this = TransformCoordinate(ndc, Matrix.Invert(world * view * projection));
        }

        public static Vector3 Cross(Vector3 left, Vector3 right)
        {
            return new Vector3(
                left.Y * right.Z - left.Z * right.Y,
                left.Z * right.X - left.X * right.Z,
                left.X * right.Y - left.Y * right.X);
        }

        public static float Dot(Vector3 left, Vector3 right)
        {
            return left.X * right.X + left.Y * right.Y + left.Z * right.Z;
        }

        public static Vector3 Subtract(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
        }

        public static Vector3 Multiply(Vector3 source, float scale)
        {
            return new Vector3(source.X * scale, source.Y * scale, source.Z * scale);
        }

        /// <summary>Returns the point <paramref name="v"/> transformed by <paramref name="m"/>, divided by w.</summary>
        public static Vector3 TransformCoordinate(Vector3 v, Matrix m)
        {
            float x = v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + m.M41;
            float y = v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + m.M42;
            float z = v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + m.M43;
            float w = v.X * m.M14 + v.Y * m.M24 + v.Z * m.M34 + m.M44;
            return w != 0f ? new Vector3(x / w, y / w, z / w) : new Vector3(x, y, z);
        }

        /// <summary>Returns the direction <paramref name="v"/> transformed by the upper 3x3 part of <paramref name="m"/>.</summary>
        public static Vector3 TransformNormal(Vector3 v, Matrix m)
        {
            return new Vector3(
                v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31,
                v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32,
                v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33);
        }

        public static Vector3 operator +(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }

        public static Vector3 operator -(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
        }

        public static Vector3 operator -(Vector3 v)
        {
            return new Vector3(-v.X, -v.Y, -v.Z);
        }

        public static Vector3 operator *(Vector3 v, float scale)
        {
            return Multiply(v, scale);
        }

        public static Vector3 operator *(float scale, Vector3 v)
        {
            return Multiply(v, scale);
        }
    }
}
