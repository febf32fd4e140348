// Stand-in for Managed DirectX, written for running AViD under Mono.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>How lit surfaces reflect light. Specular terms are kept but not drawn.</summary>
    public struct Material
    {
        public Color Diffuse;
        public Color Ambient;
        public Color Emissive;
        public Color Specular;
        public float SpecularSharpness;
    }

    /// <summary>One light of a device; the renderer uses a directional light only.</summary>
    public sealed class Light
    {
        public LightType Type;
        public Color Diffuse;
        public Color Specular;
        public Vector3 Position;
        public Vector3 Direction;
        public bool Enabled;
    }

    /// <summary>The lights of a device, indexed from 0.</summary>
    public sealed class Lights
    {
        private readonly Light[] m_lights = new Light[8];

        internal Lights()
        {
            for (int i = 0; i < m_lights.Length; i++)
            {
                m_lights[i] = new Light();
            }
        }

        public Light this[int index]
        {
            get { return m_lights[index]; }
        }
    }

    /// <summary>The rectangle of the back buffer drawn into, and the depth range it maps to.</summary>
    public struct Viewport
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public float MinZ;
        public float MaxZ;
    }

    /// <summary>The world, view and projection matrices of a device.</summary>
    public sealed class Transforms
    {
        internal Transforms()
        {
            World = Matrix.Identity;
            View = Matrix.Identity;
            Projection = Matrix.Identity;
        }

        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
    }

    /// <summary>
    /// Render states of a device. The renderer reads Lighting and Ambient; the others are stored
    /// only.
    /// </summary>
    public sealed class RenderStates
    {
        internal RenderStates()
        {
            Lighting = true;
            Ambient = Color.Black;
            FillMode = FillMode.Solid;
        }

        public bool Lighting { get; set; }
        public Color Ambient { get; set; }
        public FillMode FillMode { get; set; }
        public Cull CullMode { get; set; }
        public bool SpecularEnable { get; set; }
        public bool MultiSampleAntiAlias { get; set; }
    }

    /// <summary>
    /// How a device presents: its window and back buffer. A back buffer width or height of 0
    /// takes the window's client size.
    /// </summary>
    public sealed class PresentParameters
    {
        public bool Windowed;
        public SwapEffect SwapEffect;
        public Control DeviceWindow;
        public int BackBufferWidth;
        public int BackBufferHeight;
        public Format BackBufferFormat;
        public bool EnableAutoDepthStencil;
        public DepthFormat AutoDepthStencilFormat;
        public MultiSampleType MultiSample;
        public PresentInterval PresentationInterval;
    }

    /// <summary>Vertex layouts for user primitives.</summary>
    public static class CustomVertex
    {
        /// <summary>A position with an ARGB colour.</summary>
        public struct PositionColored
        {
            public static readonly VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;

            public Vector3 Position;
            public int Color;
        }
    }

    /// <summary>Raised by a device that has been lost (never, by the stand-in).</summary>
    public class DeviceLostException : Exception
    {
        public DeviceLostException()
            : base("The device has been lost.")
        {
        }
    }

    /// <summary>Raised by a lost device that can now be reset (never, by the stand-in).</summary>
    public class DeviceNotResetException : Exception
    {
        public DeviceNotResetException()
            : base("The device has not been reset.")
        {
        }
    }
}
