// Stand-in for Managed DirectX, written for running AViD under Mono.
using System;

namespace Microsoft.DirectX
{
    /// <summary>
    /// A 4x4 matrix for row vectors (v' = v * M), so <c>a * b</c> applies <c>a</c> first and a
    /// translation sits in M41..M43. View and projection matrices are left-handed.
    /// </summary>
    public struct Matrix
    {
        /// <summary>
        /// This stub gives only these sixteen fields, Identity, Translation, RotationAxis,
        /// RotationQuaternion, LookAtLH, PerspectiveFovLH, Invert and the product operator; other
        /// members of the Managed DirectX Matrix, such as RotationX, Scaling or Transpose, are not
        /// available here.
        /// </summary>
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public static Matrix Identity
        {
            get
            {
                Matrix m = new Matrix();
                m.M11 = m.M22 = m.M33 = m.M44 = 1f;
                return m;
            }
        }

        public static Matrix Translation(Vector3 offset)
        {
            return Translation(offset.X, offset.Y, offset.Z);
        }

        public static Matrix Translation(float x, float y, float z)
        {
            Matrix m = Identity;
            m.M41 = x;
            m.M42 = y;
            m.M43 = z;
            return m;
        }

        /// <summary>
        /// The rotation by <paramref name="angle"/> radians about <paramref name="axis"/>: about +Z,
        /// +X turns toward +Y. A zero axis gives the identity.
        /// </summary>
        public static Matrix RotationAxis(Vector3 axis, float angle)
        {
            axis.Normalize();
            if (axis.X == 0f && axis.Y == 0f && axis.Z == 0f)
            {
                return Identity;
            }
            float x = axis.X, y = axis.Y, z = axis.Z;
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle), t = 1f - c;
            Matrix m = Identity;
            m.M11 = t * x * x + c;     m.M12 = t * x * y + s * z; m.M13 = t * x * z - s * y;
            m.M21 = t * x * y - s * z; m.M22 = t * y * y + c;     m.M23 = t * y * z + s * x;
            m.M31 = t * x * z + s * y; m.M32 = t * y * z - s * x; m.M33 = t * z * z + c;
            return m;
        }

        /// <summary>The rotation that <paramref name="q"/> (of length 1) stands for.</summary>
        public static Matrix RotationQuaternion(Quaternion q)
        {
            float x = q.X, y = q.Y, z = q.Z, w = q.W;
            Matrix m = Identity;
            m.M11 = 1f - 2f * (y * y + z * z); m.M12 = 2f * (x * y + z * w);      m.M13 = 2f * (x * z - y * w);
            m.M21 = 2f * (x * y - z * w);      m.M22 = 1f - 2f * (x * x + z * z); m.M23 = 2f * (y * z + x * w);
            m.M31 = 2f * (x * z + y * w);      m.M32 = 2f * (y * z - x * w);      m.M33 = 1f - 2f * (x * x + y * y);
            return m;
        }

        /// <summary>A left-handed view matrix: the camera at <paramref name="eye"/> looks along +Z toward <paramref name="at"/>.</summary>
        public static Matrix LookAtLH(Vector3 eye, Vector3 at, Vector3 up)
        {
            Vector3 zAxis = at - eye;
            zAxis.Normalize();
            Vector3 xAxis = Vector3.Cross(up, zAxis);
            xAxis.Normalize();
            Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
            Matrix m = Identity;
            m.M11 = xAxis.X; m.M12 = yAxis.X; m.M13 = zAxis.X;
            m.M21 = xAxis.Y; m.M22 = yAxis.Y; m.M23 = zAxis.Y;
            m.M31 = xAxis.Z; m.M32 = yAxis.Z; m.M33 = zAxis.Z;
            m.M41 = -Vector3.Dot(xAxis, eye);
            m.M42 = -Vector3.Dot(yAxis, eye);
            m.M43 = -Vector3.Dot(zAxis, eye);
            return m;
        }

        /// <summary>
        /// A left-handed perspective projection: view depth <paramref name="zNear"/> maps to 0 and
        /// <paramref name="zFar"/> to 1, and w is the view depth.
        /// </summary>
        public static Matrix PerspectiveFovLH(float fieldOfViewY, float aspectRatio, float zNear, float zFar)
        {
            float yScale = (float)(1.0 / Math.Tan(fieldOfViewY / 2.0));
            Matrix m = new Matrix();
            m.M11 = yScale / aspectRatio;
            m.M22 = yScale;
            m.M33 = zFar / (zFar - zNear);
            m.M34 = 1f;
            m.M43 = -zNear * zFar / (zFar - zNear);
            return m;
        }

        /// <summary>The inverse of <paramref name="m"/>; a singular matrix gives the identity.</summary>
        public static Matrix Invert(Matrix m)
        {
            double[] a =
            {
                m.M11, m.M12, m.M13, m.M14,
                m.M21, m.M22, m.M23, m.M24,
                m.M31, m.M32, m.M33, m.M34,
                m.M41, m.M42, m.M43, m.M44,
            };
            double[] inv = new double[16];
            // Gauss-Jordan elimination with partial pivoting, in double precision.
            for (int i = 0; i < 4; i++)
            {
                inv[i * 5] = 1.0;
            }
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < 4; row++)
                {
                    if (Math.Abs(a[row * 4 + col]) > Math.Abs(a[pivot * 4 + col]))
                    {
                        pivot = row;
                    }
                }
                if (a[pivot * 4 + col] == 0.0)
                {
                    return Identity;
                }
                if (pivot != col)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        Swap(a, pivot * 4 + k, col * 4 + k);
                        Swap(inv, pivot * 4 + k, col * 4 + k);
                    }
                }
                double scale = 1.0 / a[col * 4 + col];
                for (int k = 0; k < 4; k++)
                {
                    a[col * 4 + k] *= scale;
                    inv[col * 4 + k] *= scale;
                }
                for (int row = 0; row < 4; row++)
                {
                    double factor = a[row * 4 + col];
                    if (row != col && factor != 0.0)
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            a[row * 4 + k] -= factor * a[col * 4 + k];
                            inv[row * 4 + k] -= factor * inv[col * 4 + k];
                        }
                    }
                }
            }
            Matrix r;
            r.M11 = (float)inv[0];  r.M12 = (float)inv[1];  r.M13 = (float)inv[2];  r.M14 = (float)inv[3];
            r.M21 = (float)inv[4];  r.M22 = (float)inv[5];  r.M23 = (float)inv[6];  r.M24 = (float)inv[7];
            r.M31 = (float)inv[8];  r.M32 = (float)inv[9];  r.M33 = (float)inv[10]; r.M34 = (float)inv[11];
            r.M41 = (float)inv[12]; r.M42 = (float)inv[13]; r.M43 = (float)inv[14]; r.M44 = (float)inv[15];
            return r;
        }

        private static void Swap(double[] values, int i, int j)
        {
            double t = values[i];
            values[i] = values[j];
            values[j] = t;
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            Matrix r;
            r.M11 = a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41;
            r.M12 = a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42;
            r.M13 = a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43;
            r.M14 = a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44;
            r.M21 = a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41;
            r.M22 = a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42;
            r.M23 = a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43;
            r.M24 = a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44;
            r.M31 = a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41;
            r.M32 = a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42;
            r.M33 = a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43;
            r.M34 = a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44;
            r.M41 = a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41;
            r.M42 = a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42;
            r.M43 = a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43;
            r.M44 = a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44;
            return r;
        }
    }
}
