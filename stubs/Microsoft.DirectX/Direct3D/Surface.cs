// Stand-in for Managed DirectX, written for running AViD under Mono.
using System;
using System.IO;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>A copy of a back buffer: rows of ARGB pixels, top row first.</summary>
    public sealed class Surface : IDisposable
    {
        internal Surface(int width, int height, int[] pixels)
        {
            Width = width;
            Height = height;
            Pixels = pixels;
        }

        internal int Width { get; private set; }
        internal int Height { get; private set; }
        internal int[] Pixels { get; private set; }

        public void Dispose()
        {
            Pixels = null;
        }
    }

    /// <summary>Writes surfaces out as image files.</summary>
    public static class SurfaceLoader
    {
        /// <summary>A stream (at position 0) holding the surface as a 24-bit BMP file.</summary>
        public static Stream SaveToStream(ImageFileFormat format, Surface surface)
        {
            // Any format other than BMP throws in this stub, unlike Managed DirectX, whose
            // SurfaceLoader also writes formats such as JPG, PNG and DDS.
            if (format != ImageFileFormat.Bmp)
            {
                throw new NotSupportedException("Only BMP files are written.");
            }
            if (surface.Pixels == null)
            {
                throw new ObjectDisposedException("surface");
            }
            int stride = (surface.Width * 3 + 3) & ~3;
            int imageSize = stride * surface.Height;
            const int HeaderSize = 14 + 40;
            byte[] file = new byte[HeaderSize + imageSize];
            // BITMAPFILEHEADER
            file[0] = (byte)'B';
            file[1] = (byte)'M';
            WriteInt32(file, 2, file.Length);
            WriteInt32(file, 10, HeaderSize);
            // BITMAPINFOHEADER: bottom-up rows, 24 bits a pixel, no compression, 96 dpi.
            WriteInt32(file, 14, 40);
            WriteInt32(file, 18, surface.Width);
            WriteInt32(file, 22, surface.Height);
            file[26] = 1;
            file[28] = 24;
            WriteInt32(file, 34, imageSize);
            WriteInt32(file, 38, 3780);
            WriteInt32(file, 42, 3780);
            for (int row = 0; row < surface.Height; row++)
            {
                int offset = HeaderSize + (surface.Height - 1 - row) * stride;
                int source = row * surface.Width;
                for (int x = 0; x < surface.Width; x++, offset += 3)
                {
                    int argb = surface.Pixels[source + x];
                    file[offset] = (byte)argb;
                    file[offset + 1] = (byte)(argb >> 8);
                    file[offset + 2] = (byte)(argb >> 16);
                }
            }
            return new MemoryStream(file, false);
        }

        private static void WriteInt32(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
            buffer[offset + 2] = (byte)(value >> 16);
            buffer[offset + 3] = (byte)(value >> 24);
        }
    }
}
