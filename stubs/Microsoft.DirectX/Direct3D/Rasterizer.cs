// Stand-in for Managed DirectX, written for running AViD under Mono.
using System;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// A back buffer of ARGB pixels with a depth buffer, and flat-coloured triangles and lines
    /// drawn into it in screen space. Pixels are sampled at their centres, with no blending or
    /// anti-aliasing, so a colour lands unchanged. The depth buffer holds projected z (0 at the
    /// near plane, 1 at the far plane): a pixel is drawn when its z lies in 0..1 and is nearer
    /// than what is there.
    /// </summary>
    internal sealed class Rasterizer
    {
        public readonly int Width;
        public readonly int Height;
        public readonly int[] Colors;
        public readonly float[] Depths;

        // The clip rectangle: columns ClipLeft..ClipRight-1 and rows ClipTop..ClipBottom-1.
        private int m_clipLeft, m_clipTop, m_clipRight, m_clipBottom;

        public Rasterizer(int width, int height)
        {
            Width = Math.Max(1, width);
            Height = Math.Max(1, height);
            Colors = new int[Width * Height];
            Depths = new float[Width * Height];
            SetClip(0, 0, Width, Height);
        }

        /// <summary>Limits drawing to the rectangle (clamped to the buffer).</summary>
        public void SetClip(int x, int y, int width, int height)
        {
            m_clipLeft = Clamp(x, 0, Width);
            m_clipTop = Clamp(y, 0, Height);
            m_clipRight = Clamp(x + width, m_clipLeft, Width);
            m_clipBottom = Clamp(y + height, m_clipTop, Height);
        }

        public void Clear(bool target, int color, bool depth, float z)
        {
            if (target)
            {
                for (int i = 0; i < Colors.Length; i++)
                {
                    Colors[i] = color;
                }
            }
            if (depth)
            {
                for (int i = 0; i < Depths.Length; i++)
                {
                    Depths[i] = z;
                }
            }
        }

        /// <summary>Fills the triangle with screen vertices (x, y, z) in one colour.</summary>
        public void FillTriangle(float x0, float y0, float z0, float x1, float y1, float z1, float x2, float y2, float z2, int color)
        {
            // Sort the vertices by y: (x0, y0) top, (x2, y2) bottom.
            float t;
            if (y1 < y0) { t = x0; x0 = x1; x1 = t; t = y0; y0 = y1; y1 = t; t = z0; z0 = z1; z1 = t; }
            if (y2 < y0) { t = x0; x0 = x2; x2 = t; t = y0; y0 = y2; y2 = t; t = z0; z0 = z2; z2 = t; }
            if (y2 < y1) { t = x1; x1 = x2; x2 = t; t = y1; y1 = y2; y2 = t; t = z1; z1 = z2; z2 = t; }

            // Rows whose centre y + 0.5 lies in [y0, y2).
            int rowStart = FirstIndexAtOrAfter(y0, m_clipTop, m_clipBottom);
            int rowEnd = FirstIndexAtOrAfter(y2, m_clipTop, m_clipBottom);
            float area = (x1 - x0) * (y2 - y0) - (x2 - x0) * (y1 - y0);
            if (rowStart >= rowEnd || !(Math.Abs(area) > 1e-12f))
            {
                return;
            }
            // The depth plane z = z0 + dzdx * (x - x0) + dzdy * (y - y0).
            float dzdx = ((z1 - z0) * (y2 - y0) - (z2 - z0) * (y1 - y0)) / area;
            float dzdy = ((z2 - z0) * (x1 - x0) - (z1 - z0) * (x2 - x0)) / area;
            float longSlope = (x2 - x0) / (y2 - y0);
            float upperSlope = y1 > y0 ? (x1 - x0) / (y1 - y0) : 0f;
            float lowerSlope = y2 > y1 ? (x2 - x1) / (y2 - y1) : 0f;
            int[] colors = Colors;
            float[] depths = Depths;

            for (int row = rowStart; row < rowEnd; row++)
            {
                float py = row + 0.5f;
                float xa = x0 + (py - y0) * longSlope;
                float xb = py < y1 ? x0 + (py - y0) * upperSlope : x1 + (py - y1) * lowerSlope;
                if (xb < xa)
                {
                    t = xa; xa = xb; xb = t;
                }
                // Columns whose centre x + 0.5 lies in [xa, xb).
                int colStart = FirstIndexAtOrAfter(xa, m_clipLeft, m_clipRight);
                int colEnd = FirstIndexAtOrAfter(xb, m_clipLeft, m_clipRight);
                if (colStart >= colEnd)
                {
                    continue;
                }
                float z = z0 + dzdx * (colStart + 0.5f - x0) + dzdy * (py - y0);
                int index = row * Width + colStart;
                int indexEnd = row * Width + colEnd;
                for (; index < indexEnd; index++, z += dzdx)
                {
                    if (z >= 0f && z <= 1f && z < depths[index])
                    {
                        depths[index] = z;
                        colors[index] = color;
                    }
                }
            }
        }

        /// <summary>Draws the line between two screen points in one colour, one pixel wide.</summary>
        public void DrawLine(float x0, float y0, float z0, float x1, float y1, float z1, int color)
        {
            // Points far off the buffer would make the step count huge; clip the segment first.
            if (!ClipSegment(ref x0, ref y0, ref z0, ref x1, ref y1, ref z1))
            {
                return;
            }
            float dx = x1 - x0, dy = y1 - y0;
            float length = Math.Max(Math.Abs(dx), Math.Abs(dy));
            int steps = Math.Max(1, (int)Math.Ceiling(length));
            for (int i = 0; i <= steps; i++)
            {
                float f = (float)i / steps;
                int x = (int)Math.Floor(x0 + dx * f);
                int y = (int)Math.Floor(y0 + dy * f);
                if (x < m_clipLeft || x >= m_clipRight || y < m_clipTop || y >= m_clipBottom)
                {
                    continue;
                }
                float z = z0 + (z1 - z0) * f;
                int index = y * Width + x;
                if (z >= 0f && z <= 1f && z < Depths[index])
                {
                    Depths[index] = z;
                    Colors[index] = color;
                }
            }
        }

        /// <summary>Cuts the segment to the clip rectangle (Liang-Barsky); false when nothing is left.</summary>
        private bool ClipSegment(ref float x0, ref float y0, ref float z0, ref float x1, ref float y1, ref float z1)
        {
            float dx = x1 - x0, dy = y1 - y0;
            float tMin = 0f, tMax = 1f;
            if (!ClipEdge(-dx, x0 - m_clipLeft, ref tMin, ref tMax)
                || !ClipEdge(dx, m_clipRight - x0, ref tMin, ref tMax)
                || !ClipEdge(-dy, y0 - m_clipTop, ref tMin, ref tMax)
                || !ClipEdge(dy, m_clipBottom - y0, ref tMin, ref tMax))
            {
                return false;
            }
            float dz = z1 - z0;
            x1 = x0 + dx * tMax; y1 = y0 + dy * tMax; z1 = z0 + dz * tMax;
            x0 += dx * tMin; y0 += dy * tMin; z0 += dz * tMin;
            return true;
        }

        private static bool ClipEdge(float p, float q, ref float tMin, ref float tMax)
        {
            if (p == 0f)
            {
                return q >= 0f;
            }
            float r = q / p;
            if (p < 0f)
            {
                if (r > tMax) return false;
                if (r > tMin) tMin = r;
            }
            else
            {
                if (r < tMin) return false;
                if (r < tMax) tMax = r;
            }
            return true;
        }

        /// <summary>The first pixel index i with centre i + 0.5 at or after <paramref name="edge"/>, within [min, max].</summary>
        private static int FirstIndexAtOrAfter(float edge, int min, int max)
        {
            // Math.Ceiling is slow under Mono; min >= 0, so truncation floors here.
            float value = edge - 0.5f;
            if (!(value > min))
            {
                return min;
            }
            if (value >= max)
            {
                return max;
            }
            int index = (int)value;
            return index < value ? index + 1 : index;
        }

        private static int Clamp(int value, int min, int max)
        {
            return value < min ? min : (value > max ? max : value);
        }
    }
}
