// Stand-in for Managed DirectX, written for running AViD under Mono.
using System;

namespace Microsoft.DirectX.Direct3D
{
    public enum DeviceType
    {
        Hardware = 1,
        Reference = 2,
        Software = 3,
    }

    /// <summary>Surface (back buffer and display) formats.</summary>
    public enum Format
    {
        Unknown = 0,
        R8G8B8 = 20,
        A8R8G8B8 = 21,
        X8R8G8B8 = 22,
        R5G6B5 = 23,
        X1R5G5B5 = 24,
        A1R5G5B5 = 25,
    }

    /// <summary>Depth/stencil buffer formats.</summary>
    public enum DepthFormat
    {
        Unknown = 0,
        D32 = 71,
        D24S8 = 75,
        D24X8 = 77,
        D16 = 80,
    }

    public enum MultiSampleType
    {
        None = 0,
        NonMaskable = 1,
        TwoSamples = 2,
        FourSamples = 4,
    }

    [Flags]
    public enum PresentInterval
    {
        Default = 0,
        One = 1,
        Two = 2,
        Three = 4,
        Four = 8,
        Immediate = unchecked((int)0x80000000),
    }

    [Flags]
    public enum CreateFlags
    {
        PureDevice = 0x10,
        SoftwareVertexProcessing = 0x20,
        HardwareVertexProcessing = 0x40,
        MixedVertexProcessing = 0x80,
    }

    public enum SwapEffect
    {
        Discard = 1,
        Flip = 2,
        Copy = 3,
    }

    /// <summary>Which triangles are culled (stored only: the stand-in draws both sides).</summary>
    public enum Cull
    {
        None = 1,
    }

    /// <summary>How triangles are filled (stored only: the stand-in always fills them).</summary>
    public enum FillMode
    {
        Solid = 3,
    }

    public enum LightType
    {
        Directional = 3,
    }

    [Flags]
    public enum ClearFlags
    {
        Target = 1,
        ZBuffer = 2,
        Stencil = 4,
    }

    public enum PrimitiveType
    {
        LineList = 2,
    }

    public enum BackBufferType
    {
        Mono = 0,
    }

    public enum ImageFileFormat
    {
        Bmp = 0,
    }

    [Flags]
    public enum VertexFormats
    {
        None = 0,
        Position = 0x002,
        Diffuse = 0x040,
    }
}
