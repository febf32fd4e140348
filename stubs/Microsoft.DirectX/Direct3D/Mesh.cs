// Stand-in for Managed DirectX, written for running AViD under Mono.
using System;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// A triangle mesh: vertex positions, three indices a triangle, and a normal a triangle.
    /// Triangles wind clockwise seen from outside, so cross(b - a, c - a) points outward.
    /// Making one touches no device state, so meshes may be made on a worker thread.
    /// </summary>
    public sealed class Mesh
    {
        private readonly Device m_device;
        internal readonly Vector3[] Positions;
        internal readonly int[] Indices;
        internal readonly Vector3[] FaceNormals;

        private Mesh(Device device, Vector3[] positions, int[] indices)
        {
            m_device = device;
            Positions = positions;
            Indices = indices;
            FaceNormals = new Vector3[indices.Length / 3];
            ComputeNormals();
        }

        /// <summary>
        /// A sphere centred on the origin with its poles on the Z axis: <paramref name="slices"/>
        /// segments around Z and <paramref name="stacks"/> bands from pole to pole.
        /// </summary>
        public static Mesh Sphere(Device device, float radius, int slices, int stacks)
        {
            slices = Math.Max(3, slices);
            stacks = Math.Max(2, stacks);
            int rings = stacks - 1;
            Vector3[] positions = new Vector3[2 + rings * slices];
            int top = 0, bottom = positions.Length - 1;
            positions[top] = new Vector3(0f, 0f, radius);
            positions[bottom] = new Vector3(0f, 0f, -radius);
            for (int ring = 0; ring < rings; ring++)
            {
                double polar = Math.PI * (ring + 1) / stacks;
                float z = (float)(radius * Math.Cos(polar));
                double ringRadius = radius * Math.Sin(polar);
                for (int slice = 0; slice < slices; slice++)
                {
                    double azimuth = 2.0 * Math.PI * slice / slices;
                    positions[1 + ring * slices + slice] = new Vector3(
                        (float)(ringRadius * Math.Cos(azimuth)), (float)(ringRadius * Math.Sin(azimuth)), z);
                }
            }

            int[] indices = new int[3 * (2 * slices + 2 * slices * (rings - 1))];
            int n = 0;
            for (int slice = 0; slice < slices; slice++)
            {
                int next = (slice + 1) % slices;
                n = AddTriangle(indices, n, top, 1 + slice, 1 + next);
                for (int ring = 0; ring < rings - 1; ring++)
                {
                    int a = 1 + ring * slices + slice, b = 1 + ring * slices + next;
                    n = AddQuad(indices, n, a, a + slices, b + slices, b);
                }
                int last = 1 + (rings - 1) * slices;
                n = AddTriangle(indices, n, bottom, last + next, last + slice);
            }
            return new Mesh(device, positions, indices);
        }

        /// <summary>
        /// A closed cylinder (or cone) along Z from -length/2 (<paramref name="radius1"/>) to
        /// +length/2 (<paramref name="radius2"/>), with <paramref name="slices"/> segments around Z,
        /// <paramref name="stacks"/> bands along it, and a cap at each end.
        /// </summary>
        public static Mesh Cylinder(Device device, float radius1, float radius2, float length, int slices, int stacks)
        {
            slices = Math.Max(3, slices);
            stacks = Math.Max(1, stacks);
            int rings = stacks + 1;
            Vector3[] positions = new Vector3[rings * slices + 2];
            int bottomCentre = rings * slices, topCentre = bottomCentre + 1;
            for (int ring = 0; ring < rings; ring++)
            {
                float f = (float)ring / stacks;
                float z = -length / 2f + length * f;
                double ringRadius = radius1 + (radius2 - radius1) * f;
                for (int slice = 0; slice < slices; slice++)
                {
                    double azimuth = 2.0 * Math.PI * slice / slices;
                    positions[ring * slices + slice] = new Vector3(
                        (float)(ringRadius * Math.Cos(azimuth)), (float)(ringRadius * Math.Sin(azimuth)), z);
                }
            }
            positions[bottomCentre] = new Vector3(0f, 0f, -length / 2f);
            positions[topCentre] = new Vector3(0f, 0f, length / 2f);

            int[] indices = new int[3 * (2 * slices * stacks + 2 * slices)];
            int n = 0;
            int topRing = stacks * slices;
            for (int slice = 0; slice < slices; slice++)
            {
                int next = (slice + 1) % slices;
                for (int ring = 0; ring < stacks; ring++)
                {
                    int a = ring * slices + slice, b = ring * slices + next;
                    n = AddQuad(indices, n, a, b, b + slices, a + slices);
                }
                n = AddTriangle(indices, n, bottomCentre, next, slice);
                n = AddTriangle(indices, n, topCentre, topRing + slice, topRing + next);
            }
            return new Mesh(device, positions, indices);
        }

        /// <summary>Recomputes the normal of each triangle from its winding.</summary>
        public void ComputeNormals()
        {
            for (int i = 0; i < FaceNormals.Length; i++)
            {
                Vector3 a = Positions[Indices[3 * i]];
                Vector3 normal = Vector3.Cross(Positions[Indices[3 * i + 1]] - a, Positions[Indices[3 * i + 2]] - a);
                normal.Normalize();
                FaceNormals[i] = normal;
            }
        }

        /// <summary>
        /// Whether the ray from <paramref name="rayPosition"/> along <paramref name="rayDirection"/>
        /// meets a triangle (either side) at or in front of its origin.
        /// </summary>
        public bool Intersect(Vector3 rayPosition, Vector3 rayDirection)
        {
            const float Epsilon = 1e-9f;
            for (int i = 0; i < Indices.Length; i += 3)
            {
                // Moller-Trumbore.
                Vector3 v0 = Positions[Indices[i]];
                Vector3 edge1 = Positions[Indices[i + 1]] - v0;
                Vector3 edge2 = Positions[Indices[i + 2]] - v0;
                Vector3 p = Vector3.Cross(rayDirection, edge2);
                float det = Vector3.Dot(edge1, p);
                if (det > -Epsilon && det < Epsilon)
                {
                    continue;
                }
                float inverse = 1f / det;
                Vector3 s = rayPosition - v0;
                float u = Vector3.Dot(s, p) * inverse;
                if (u < 0f || u > 1f)
                {
                    continue;
                }
                Vector3 q = Vector3.Cross(s, edge1);
                float v = Vector3.Dot(rayDirection, q) * inverse;
                if (v < 0f || u + v > 1f)
                {
                    continue;
                }
                if (Vector3.Dot(edge2, q) * inverse >= 0f)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Draws the triangles with the current transforms, material, render states and first
        /// light (with lighting off, the mesh has no vertex colours and is drawn white). They go to
        /// the device whose scene is open on this thread (figures share meshes between devices),
        /// else to the device the mesh was made with.
        /// </summary>
        public void DrawSubset(int attributeId)
        {
            Device device = Device.SceneDevice ?? m_device;
            if (device != null)
            {
                device.DrawMesh(this);
            }
        }

        private static int AddTriangle(int[] indices, int n, int a, int b, int c)
        {
            indices[n] = a;
            indices[n + 1] = b;
            indices[n + 2] = c;
            return n + 3;
        }

        private static int AddQuad(int[] indices, int n, int a, int b, int c, int d)
        {
            n = AddTriangle(indices, n, a, b, c);
            return AddTriangle(indices, n, a, c, d);
        }
    }
}
