// Stand-in for Managed DirectX, written for running AViD under Mono.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// A software device: draws meshes and lines into a back buffer of its own and paints that
    /// buffer into its window on <see cref="Present"/>. The back buffer follows the window's
    /// client size. It is never lost.
    /// </summary>
    public sealed class Device
    {
        /// <summary>Vertices at or behind this w (view depth) are not drawn.</summary>
        private const float MinimumW = 1e-3f;

        [ThreadStatic]
        private static Device t_sceneDevice;

        private readonly Control m_renderWindow;
        private readonly Transforms m_transforms = new Transforms();
        private readonly RenderStates m_renderStates = new RenderStates();
        private readonly Lights m_lights = new Lights();
        private PresentParameters m_presentParams;
        private Control m_window;
        private Rasterizer m_buffer;
        private Viewport m_viewport;
        private Bitmap m_presentBitmap;
        private float[] m_screenX = new float[0], m_screenY = new float[0], m_screenZ = new float[0];
        private bool[] m_inFront = new bool[0];

        /// <summary>
        /// Makes a device that presents into <paramref name="presentationParameters"/>[0].DeviceWindow,
        /// or into <paramref name="renderWindow"/> when that is null.
        /// </summary>
        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
        {
            // The adapter, device type and behaviour flags are ignored here, whereas Managed
            // DirectX creates the device on the adapter, device type and vertex processing they
            // name.
            m_renderWindow = renderWindow;
            Apply(presentationParameters);
        }

        /// <summary>Raised after <see cref="Reset"/>, with the device as sender.</summary>
        public event EventHandler DeviceReset;

        /// <summary>Raised when the window is resized; cancelling keeps the back buffer as it is.</summary>
        public event CancelEventHandler DeviceResizing;

        public Transforms Transform
        {
            get { return m_transforms; }
        }

        public RenderStates RenderState
        {
            get { return m_renderStates; }
        }

        public Lights Lights
        {
            get { return m_lights; }
        }

        public Material Material { get; set; }

        public VertexFormats VertexFormat { get; set; }

        public Viewport Viewport
        {
            get { return m_viewport; }
            set
            {
                m_viewport = value;
                m_buffer.SetClip(value.X, value.Y, value.Width, value.Height);
            }
        }

        /// <summary>The device whose scene is open (between BeginScene and EndScene) on this thread.</summary>
        internal static Device SceneDevice
        {
            get { return t_sceneDevice; }
        }

        /// <summary>Remakes the back buffer for the new parameters and raises <see cref="DeviceReset"/>.</summary>
        public void Reset(params PresentParameters[] presentationParameters)
        {
            Apply(presentationParameters);
            EventHandler handler = DeviceReset;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>The stand-in is never lost: always true, with result 0.</summary>
        public bool CheckCooperativeLevel(out int result)
        {
            result = 0;
            return true;
        }

        public void Clear(ClearFlags flags, Color color, float zdepth, int stencil)
        {
            // The stencil argument and ClearFlags.Stencil are ignored in this stub, whereas
            // Managed DirectX also clears the stencil buffer to that value when the flag is set.
            m_buffer.Clear((flags & ClearFlags.Target) != 0, color.ToArgb(), (flags & ClearFlags.ZBuffer) != 0, zdepth);
        }

        public void BeginScene()
        {
            // Calling BeginScene twice without EndScene is not checked here, whereas Managed
            // DirectX throws when a scene is already open.
            t_sceneDevice = this;
        }

        public void EndScene()
        {
            if (t_sceneDevice == this)
            {
                t_sceneDevice = null;
            }
        }

        /// <summary>Paints the back buffer into the window's top-left corner.</summary>
        public void Present()
        {
            Control window = m_window;
            if (window == null || window.IsDisposed)
            {
                return;
            }
            Rasterizer buffer = m_buffer;
            if (m_presentBitmap == null || m_presentBitmap.Width != buffer.Width || m_presentBitmap.Height != buffer.Height)
            {
                if (m_presentBitmap != null)
                {
                    m_presentBitmap.Dispose();
                }
                m_presentBitmap = new Bitmap(buffer.Width, buffer.Height, PixelFormat.Format32bppRgb);
            }
            BitmapData data = m_presentBitmap.LockBits(new Rectangle(0, 0, buffer.Width, buffer.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
            try
            {
                for (int row = 0; row < buffer.Height; row++)
                {
                    Marshal.Copy(buffer.Colors, row * buffer.Width, IntPtr.Add(data.Scan0, row * data.Stride), buffer.Width);
                }
            }
            finally
            {
                m_presentBitmap.UnlockBits(data);
            }
            // The bitmap is drawn unscaled at the top-left, whereas Managed DirectX stretches the
            // back buffer over the whole client area when no rectangles are given.
            using (Graphics graphics = window.CreateGraphics())
            {
                graphics.DrawImageUnscaled(m_presentBitmap, 0, 0);
            }
        }

        /// <summary>A copy of the back buffer as it is now.</summary>
        public Surface GetBackBuffer(int swapChain, int backBuffer, BackBufferType backBufferType)
        {
            // The swap chain, back buffer index and type are ignored, and a snapshot is returned,
            // whereas Managed DirectX returns a surface of the live back buffer itself.
            return new Surface(m_buffer.Width, m_buffer.Height, (int[])m_buffer.Colors.Clone());
        }

        /// <summary>
        /// Draws a line list in the vertices' colours (or, with lighting on, the material's
        /// emissive plus ambient colour), transformed by World x View x Projection.
        /// </summary>
        public void DrawUserPrimitives(PrimitiveType primitiveType, int primitiveCount, CustomVertex.PositionColored[] vertexStreamZeroData)
        {
            // Unlike Managed DirectX, which draws every primitive type, this stub throws for
            // anything but a line list.
            if (primitiveType != PrimitiveType.LineList)
            {
                throw new NotSupportedException("Only line lists are drawn.");
            }
            Matrix wvp = m_transforms.World * m_transforms.View * m_transforms.Projection;
            float baseR, baseG, baseB;
            MaterialBase(out baseR, out baseG, out baseB);
            int litColor = ToArgb(baseR, baseG, baseB);
            for (int i = 0; i < primitiveCount; i++)
            {
                CustomVertex.PositionColored a = vertexStreamZeroData[2 * i], b = vertexStreamZeroData[2 * i + 1];
                float ax, ay, az, bx, by, bz;
                if (ToScreen(a.Position, ref wvp, out ax, out ay, out az) && ToScreen(b.Position, ref wvp, out bx, out by, out bz))
                {
                    m_buffer.DrawLine(ax, ay, az, bx, by, bz, m_renderStates.Lighting ? litColor : a.Color);
                }
            }
        }

        /// <summary>Draws the mesh's triangles, each flat in its lit colour.</summary>
        internal void DrawMesh(Mesh mesh)
        {
            Matrix world = m_transforms.World;
            Matrix wvp = world * m_transforms.View * m_transforms.Projection;
            Vector3[] positions = mesh.Positions;
            if (m_screenX.Length < positions.Length)
            {
                m_screenX = new float[positions.Length];
                m_screenY = new float[positions.Length];
                m_screenZ = new float[positions.Length];
                m_inFront = new bool[positions.Length];
            }
            float[] sx = m_screenX, sy = m_screenY, sz = m_screenZ;
            bool[] inFront = m_inFront;
            // The projection is written out here (not through ToScreen): this loop is the hot path.
            float m11 = wvp.M11, m12 = wvp.M12, m13 = wvp.M13, m14 = wvp.M14;
            float m21 = wvp.M21, m22 = wvp.M22, m23 = wvp.M23, m24 = wvp.M24;
            float m31 = wvp.M31, m32 = wvp.M32, m33 = wvp.M33, m34 = wvp.M34;
            float m41 = wvp.M41, m42 = wvp.M42, m43 = wvp.M43, m44 = wvp.M44;
            float halfWidth = 0.5f * m_viewport.Width, halfHeight = 0.5f * m_viewport.Height;
            float centreX = m_viewport.X + halfWidth, centreY = m_viewport.Y + halfHeight;
            for (int i = 0; i < positions.Length; i++)
            {
                float x = positions[i].X, y = positions[i].Y, z = positions[i].Z;
                float w = x * m14 + y * m24 + z * m34 + m44;
                inFront[i] = w > MinimumW;
                if (!inFront[i])
                {
                    continue;
                }
                float inverseW = 1f / w;
                sx[i] = centreX + (x * m11 + y * m21 + z * m31 + m41) * inverseW * halfWidth;
                sy[i] = centreY - (x * m12 + y * m22 + z * m32 + m42) * inverseW * halfHeight;
                sz[i] = (x * m13 + y * m23 + z * m33 + m43) * inverseW;
            }

            // Colour = emissive + ambient x ambient light + diffuse x light x max(0, N . -L).
            Material material = Material;
            bool lighting = m_renderStates.Lighting;
            // Only light 0 is used, and it is treated as a directional light, whereas Direct3D
            // adds up every enabled light of each light type.
            Light light = m_lights[0];
            bool diffuseLit = lighting && light.Enabled;
            float baseR = 255f, baseG = 255f, baseB = 255f, diffR = 0f, diffG = 0f, diffB = 0f;
            if (lighting)
            {
                MaterialBase(out baseR, out baseG, out baseB);
            }
            Vector3 toLight = Vector3.Empty;
            if (diffuseLit)
            {
                diffR = material.Diffuse.R * light.Diffuse.R / 255f;
                diffG = material.Diffuse.G * light.Diffuse.G / 255f;
                diffB = material.Diffuse.B * light.Diffuse.B / 255f;
                toLight = -light.Direction;
                toLight.Normalize();
                diffuseLit = diffR > 0f || diffG > 0f || diffB > 0f;
            }
            int flatColor = ToArgb(baseR, baseG, baseB);
            float lx = toLight.X, ly = toLight.Y, lz = toLight.Z;
            float w11 = world.M11, w12 = world.M12, w13 = world.M13;
            float w21 = world.M21, w22 = world.M22, w23 = world.M23;
            float w31 = world.M31, w32 = world.M32, w33 = world.M33;

            int[] indices = mesh.Indices;
            Vector3[] normals = mesh.FaceNormals;
            Rasterizer buffer = m_buffer;
            for (int t = 0, i = 0; i < indices.Length; t++, i += 3)
            {
                int a = indices[i], b = indices[i + 1], c = indices[i + 2];
                if (!(inFront[a] && inFront[b] && inFront[c]))
                {
                    continue;
                }
                int color = flatColor;
                if (diffuseLit)
                {
                    // N turned by World and normalised, dotted with the direction to the light.
                    float nx = normals[t].X, ny = normals[t].Y, nz = normals[t].Z;
                    float wx = nx * w11 + ny * w21 + nz * w31;
                    float wy = nx * w12 + ny * w22 + nz * w32;
                    float wz = nx * w13 + ny * w23 + nz * w33;
                    float length = (float)Math.Sqrt(wx * wx + wy * wy + wz * wz);
                    float intensity = length > 0f ? (wx * lx + wy * ly + wz * lz) / length : 0f;
                    if (intensity > 0f)
                    {
                        color = ToArgb(baseR + diffR * intensity, baseG + diffG * intensity, baseB + diffB * intensity);
                    }
                }
                buffer.FillTriangle(sx[a], sy[a], sz[a], sx[b], sy[b], sz[b], sx[c], sy[c], sz[c], color);
            }
        }

        /// <summary>Projects a point onto the viewport; false when it lies behind the camera.</summary>
        private bool ToScreen(Vector3 p, ref Matrix m, out float x, out float y, out float z)
        {
            float w = p.X * m.M14 + p.Y * m.M24 + p.Z * m.M34 + m.M44;
            if (!(w > MinimumW))
            {
                x = y = z = 0f;
                return false;
            }
            float inverseW = 1f / w;
            float ndcX = (p.X * m.M11 + p.Y * m.M21 + p.Z * m.M31 + m.M41) * inverseW;
            float ndcY = (p.X * m.M12 + p.Y * m.M22 + p.Z * m.M32 + m.M42) * inverseW;
            z = (p.X * m.M13 + p.Y * m.M23 + p.Z * m.M33 + m.M43) * inverseW;
            x = m_viewport.X + (ndcX + 1f) * 0.5f * m_viewport.Width;
            y = m_viewport.Y + (1f - ndcY) * 0.5f * m_viewport.Height;
            return true;
        }

        /// <summary>The material's emissive plus ambient colour under the ambient light, unclamped.</summary>
        private void MaterialBase(out float r, out float g, out float b)
        {
            Material material = Material;
            Color ambientLight = m_renderStates.Ambient;
            r = material.Emissive.R + material.Ambient.R * ambientLight.R / 255f;
            g = material.Emissive.G + material.Ambient.G * ambientLight.G / 255f;
            b = material.Emissive.B + material.Ambient.B * ambientLight.B / 255f;
        }

        private static int ToArgb(float r, float g, float b)
        {
            return unchecked((int)0xFF000000) | (ToChannel(r) << 16) | (ToChannel(g) << 8) | ToChannel(b);
        }

        private static int ToChannel(float value)
        {
            return value <= 0f ? 0 : (value >= 255f ? 255 : (int)(value + 0.5f));
        }

        /// <summary>Takes the parameters, hooks the window and remakes the back buffer and viewport.</summary>
        private void Apply(PresentParameters[] presentationParameters)
        {
            if (presentationParameters == null || presentationParameters.Length == 0 || presentationParameters[0] == null)
            {
                throw new ArgumentException("Presentation parameters are needed.", "presentationParameters");
            }
            m_presentParams = presentationParameters[0];
            Control window = m_presentParams.DeviceWindow ?? m_renderWindow;
            if (window != m_window)
            {
                if (m_window != null)
                {
                    m_window.Resize -= Window_Resize;
                }
                m_window = window;
                if (m_window != null)
                {
                    m_window.Resize += Window_Resize;
                }
            }

            int width = m_presentParams.BackBufferWidth, height = m_presentParams.BackBufferHeight;
            if ((width <= 0 || height <= 0) && m_window != null)
            {
                Size client = m_window.ClientSize;
                width = width <= 0 ? client.Width : width;
                height = height <= 0 ? client.Height : height;
            }
            m_buffer = new Rasterizer(width, height);
            m_buffer.Clear(true, unchecked((int)0xFF000000), true, 1f);
            Viewport viewport = new Viewport();
            viewport.Width = m_buffer.Width;
            viewport.Height = m_buffer.Height;
            viewport.MaxZ = 1f;
            Viewport = viewport;
        }

        private void Window_Resize(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            CancelEventHandler handler = DeviceResizing;
            if (handler != null)
            {
                handler(this, args);
            }
            Size client = m_window.ClientSize;
            if (!args.Cancel && client.Width >= 1 && client.Height >= 1)
            {
                m_presentParams.BackBufferWidth = client.Width;
                m_presentParams.BackBufferHeight = client.Height;
                Reset(m_presentParams);
            }
        }
    }
}
