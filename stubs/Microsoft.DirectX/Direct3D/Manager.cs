// Stand-in for Managed DirectX, written for running AViD under Mono.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// Answers capability questions about the one adapter the stand-in has, its software renderer.
    /// </summary>
    public static class Manager
    {
        private static readonly AdapterList s_adapters = new AdapterList();

        public static AdapterList Adapters
        {
            get { return s_adapters; }
        }

        /// <summary>Whether <paramref name="checkType"/> can show <paramref name="backBufferFormat"/> on <paramref name="displayFormat"/>.</summary>
        public static bool CheckDeviceType(int adapter, DeviceType checkType, Format displayFormat, Format backBufferFormat, bool windowed)
        {
            // Unlike Managed DirectX, which asks the driver, this stub answers from fixed lists
            // and ignores windowed: for adapter 0, a Hardware check of X8R8G8B8 on X8R8G8B8 gives
            // true, while R8G8B8 gives false.
            return IsSupported(adapter, checkType)
                && displayFormat == StandInAdapter.DisplayFormat
                && Array.IndexOf(StandInAdapter.BackBufferFormats, backBufferFormat) >= 0;
        }

        /// <summary>Whether <paramref name="depthStencilFormat"/> works with <paramref name="renderTargetFormat"/>.</summary>
        public static bool CheckDepthStencilMatch(int adapter, DeviceType deviceType, Format adapterFormat, Format renderTargetFormat, DepthFormat depthStencilFormat)
        {
            return IsSupported(adapter, deviceType)
                && adapterFormat == StandInAdapter.DisplayFormat
                && Array.IndexOf(StandInAdapter.BackBufferFormats, renderTargetFormat) >= 0
                && Array.IndexOf(StandInAdapter.DepthFormats, depthStencilFormat) >= 0;
        }

        public static bool CheckDeviceMultiSampleType(int adapter, DeviceType deviceType, Format surfaceFormat, bool windowed, MultiSampleType multiSampleType)
        {
            // Here too windowed is ignored, and only None, TwoSamples and FourSamples pass,
            // whatever the surface format.
            return IsSupported(adapter, deviceType)
                && Array.IndexOf(StandInAdapter.BackBufferFormats, surfaceFormat) >= 0
                && Array.IndexOf(StandInAdapter.MultiSampleTypes, multiSampleType) >= 0;
        }

        /// <summary>The capabilities of <paramref name="deviceType"/>; an unsupported type has none.</summary>
        public static Caps GetDeviceCaps(int adapter, DeviceType deviceType)
        {
            Caps caps = new Caps();
            if (IsSupported(adapter, deviceType))
            {
                caps.PresentationIntervals = StandInAdapter.PresentIntervals;
                // Only these two members are filled, and hardware transform and light is reported
                // for the Hardware type only, never Reference.
                caps.DeviceCaps = new DeviceCaps(deviceType == StandInAdapter.HardwareTransformAndLightType);
            }
            return caps;
        }

        private static bool IsSupported(int adapter, DeviceType deviceType)
        {
            return adapter == StandInAdapter.Ordinal && Array.IndexOf(StandInAdapter.DeviceTypes, deviceType) >= 0;
        }
    }

    /// <summary>
    /// The fixed description of the stand-in adapter that <see cref="Manager"/> answers from.
    /// </summary>
    internal static class StandInAdapter
    {
        public const int Ordinal = 0;
        public const string Description = "AViD software renderer (stand-in)";
        public const int RefreshRate = 60;
        public const Format DisplayFormat = Format.X8R8G8B8;
        public static readonly DeviceType[] DeviceTypes = { DeviceType.Hardware, DeviceType.Reference };
        public const DeviceType HardwareTransformAndLightType = DeviceType.Hardware;
        public static readonly Format[] BackBufferFormats = { Format.X8R8G8B8, Format.A8R8G8B8, Format.R5G6B5 };
        public static readonly DepthFormat[] DepthFormats = { DepthFormat.D16, DepthFormat.D24S8, DepthFormat.D24X8, DepthFormat.D32 };
        public static readonly MultiSampleType[] MultiSampleTypes = { MultiSampleType.None, MultiSampleType.TwoSamples, MultiSampleType.FourSamples };
        public const PresentInterval PresentIntervals = PresentInterval.One | PresentInterval.Immediate;

        /// <summary>The size of the X screen, or 1024x768 when no screen can be asked.</summary>
        public static Size ScreenSize()
        {
            try
            {
                return Screen.PrimaryScreen.Bounds.Size;
            }
            catch (Exception)
            {
                return new Size(1024, 768);
            }
        }
    }

    /// <summary>The adapters of the machine: the stand-in has one.</summary>
    public sealed class AdapterList
    {
        private readonly AdapterInformation m_default = new AdapterInformation();

        internal AdapterList()
        {
        }

        public AdapterInformation Default
        {
            get { return m_default; }
        }
    }

    public sealed class AdapterInformation
    {
        internal AdapterInformation()
        {
        }

        /// <summary>The adapter's ordinal, passed to the Manager checks and the Device constructor.</summary>
        public int Adapter
        {
            get { return StandInAdapter.Ordinal; }
        }

        public AdapterDetails Information
        {
            get { return new AdapterDetails(StandInAdapter.Description); }
        }

        public DisplayMode CurrentDisplayMode
        {
            get
            {
                Size size = StandInAdapter.ScreenSize();
                DisplayMode mode = new DisplayMode();
                mode.Format = StandInAdapter.DisplayFormat;
                mode.Width = size.Width;
                mode.Height = size.Height;
                // The format and refresh rate are fixed rather than read from the real display
                // mode as Managed DirectX does, and the size comes from the primary screen.
                mode.RefreshRate = StandInAdapter.RefreshRate;
                return mode;
            }
        }
    }

    public struct AdapterDetails
    {
        public AdapterDetails(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }

    public struct DisplayMode
    {
        public Format Format;
        public int Width;
        public int Height;
        public int RefreshRate;
    }

    public struct Caps
    {
        public PresentInterval PresentationIntervals;
        public DeviceCaps DeviceCaps;
    }

    public struct DeviceCaps
    {
        public DeviceCaps(bool supportsHardwareTransformAndLight)
        {
            SupportsHardwareTransformAndLight = supportsHardwareTransformAndLight;
        }

        public bool SupportsHardwareTransformAndLight { get; private set; }
    }
}
