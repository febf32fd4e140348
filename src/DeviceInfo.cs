/*
 * Lists the device settings that work on the default adapter, asking Manager which device types,
 * adapter and back buffer formats, depth formats, sample types, present intervals and vertex
 * processing modes it supports. The valid combinations are kept in the ValidSettings table, with
 * formats and device types stored as their integer values and Windowed as 1 or 0, so row filters
 * compare them as numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.DirectX.Direct3D;

namespace AViD
{
    /// <summary>
    /// The device settings that are valid on the default adapter.
    /// </summary>
    public class DeviceInfo : DataSet
    {
        #region Fields

        /// <summary>
        /// The table of valid device settings.
        /// </summary>
        private readonly ValidSettingsDataTable m_tblValidSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an empty instance of the <see cref="DeviceInfo"/> class.
        /// </summary>
        public DeviceInfo()
        {
            this.DataSetName = "DeviceInfo";
            m_tblValidSettings = new ValidSettingsDataTable();
            this.Tables.Add(m_tblValidSettings);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The valid combinations of device type, adapter format, back buffer format and windowed mode.
        /// </summary>
        public ValidSettingsDataTable ValidSettings
        {
            get { return m_tblValidSettings; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Asks the default adapter which settings work and lists them.
        /// </summary>
        /// <param name="blnWindowedOnly">true to list windowed modes only.</param>
        /// <returns>The filled device information.</returns>
        public static DeviceInfo GetDeviceInfo(bool blnWindowedOnly)
        {
            DeviceInfo deviceInfo = new DeviceInfo();
            AdapterInformation adapter = Manager.Adapters.Default;
            Format adapterFormat = adapter.CurrentDisplayMode.Format;
            bool[] arWindowed = blnWindowedOnly ? new bool[] { true } : new bool[] { true, false };

            foreach (DeviceType deviceType in Enum.GetValues(typeof(DeviceType))) {
                foreach (bool blnWindowed in arWindowed) {
                    foreach (Format backBufferFormat in Enum.GetValues(typeof(Format))) {
                        if (backBufferFormat != Format.Unknown && Manager.CheckDeviceType(adapter.Adapter, deviceType, adapterFormat, backBufferFormat, blnWindowed)) {
                            deviceInfo.ValidSettings.AddValidSettingsRow(deviceType, adapterFormat, backBufferFormat, blnWindowed);
                        }
                    }
                }
            }

            return deviceInfo;
        }

        /// <summary>
        /// Creates the presentation parameters for a windowed device.
        /// </summary>
        /// <returns>The default presentation parameters.</returns>
        public static PresentParameters CreatePresentParameters()
        {
            PresentParameters presentParams = new PresentParameters();
            presentParams.Windowed = true;
            presentParams.SwapEffect = SwapEffect.Discard;
            presentParams.EnableAutoDepthStencil = true;
            presentParams.AutoDepthStencilFormat = DepthFormat.D16;
            presentParams.PresentationInterval = PresentInterval.Default;
            return presentParams;
        }

        /// <summary>
        /// Tests whether the adapter supports the given combination of settings.
        /// </summary>
        /// <returns>true if every setting is supported together; false otherwise.</returns>
        public static bool IsValidSetting(AdapterInformation adapter, DeviceType deviceType, Format backBufferFormat, DepthFormat depthStencilFormat, MultiSampleType multiSample, PresentInterval presentInterval, CreateFlags vertexProcessingFlag, bool blnWindowed)
        {
            Format adapterFormat = adapter.CurrentDisplayMode.Format;
            return Manager.CheckDeviceType(adapter.Adapter, deviceType, adapterFormat, backBufferFormat, blnWindowed)
                && Manager.CheckDepthStencilMatch(adapter.Adapter, deviceType, adapterFormat, backBufferFormat, depthStencilFormat)
                && Manager.CheckDeviceMultiSampleType(adapter.Adapter, deviceType, backBufferFormat, blnWindowed, multiSample)
                && (presentInterval & GetPresentIntervals(deviceType)) == presentInterval
                && vertexProcessingFlag != 0
                && (vertexProcessingFlag & GetVertexProcessingFlags(deviceType)) == vertexProcessingFlag;
        }

        /// <summary>
        /// The present interval to use by default: One when supported, else Default.
        /// </summary>
        public static PresentInterval GetPreferredPresentInterval(DeviceType deviceType)
        {
            return ((GetPresentIntervals(deviceType) & PresentInterval.One) == PresentInterval.One) ? PresentInterval.One : PresentInterval.Default;
        }

        /// <summary>
        /// The vertex processing to use by default: hardware when supported, else software.
        /// </summary>
        public static CreateFlags GetPreferredVertexProcessingFlags(DeviceType deviceType)
        {
            return ((GetVertexProcessingFlags(deviceType) & CreateFlags.HardwareVertexProcessing) == CreateFlags.HardwareVertexProcessing) ? CreateFlags.HardwareVertexProcessing : CreateFlags.SoftwareVertexProcessing;
        }

        /// <summary>
        /// The depth format and sample type to use by default: the first supported depth format
        /// and no multisampling when supported.
        /// </summary>
        public static void GetPreferredDepthAndSample(DeviceType deviceType, Format backBufferFormat, bool blnWindowed, out DepthFormat depthFormat, out MultiSampleType sampleType)
        {
            DepthFormat[] arDepthFormats = GetDepthStencilFormats(deviceType, backBufferFormat);
            depthFormat = (arDepthFormats.Length > 0) ? arDepthFormats[0] : DepthFormat.Unknown;

            MultiSampleType[] arSampleTypes = GetMultiSampleTypes(deviceType, backBufferFormat, depthFormat, blnWindowed);
            sampleType = (arSampleTypes.Length == 0 || Array.IndexOf(arSampleTypes, MultiSampleType.None) >= 0) ? MultiSampleType.None : arSampleTypes[0];
        }

        /// <summary>
        /// The vertex processing modes the device type supports, as a bit mask.
        /// </summary>
        public static CreateFlags GetVertexProcessingFlags(DeviceType deviceType)
        {
            if (Manager.GetDeviceCaps(Manager.Adapters.Default.Adapter, deviceType).DeviceCaps.SupportsHardwareTransformAndLight) {
                return CreateFlags.HardwareVertexProcessing | CreateFlags.MixedVertexProcessing | CreateFlags.SoftwareVertexProcessing;
            }
            return CreateFlags.SoftwareVertexProcessing;
        }

        /// <summary>
        /// The present intervals the device type supports, as a bit mask.
        /// </summary>
        public static PresentInterval GetPresentIntervals(DeviceType deviceType)
        {
            return Manager.GetDeviceCaps(Manager.Adapters.Default.Adapter, deviceType).PresentationIntervals;
        }

        /// <summary>
        /// The depth/stencil formats that work with the back buffer format.
        /// </summary>
        public static DepthFormat[] GetDepthStencilFormats(DeviceType deviceType, Format backBufferFormat)
        {
            AdapterInformation adapter = Manager.Adapters.Default;
            List<DepthFormat> lstFormats = new List<DepthFormat>();
            foreach (DepthFormat depthFormat in Enum.GetValues(typeof(DepthFormat))) {
                if (depthFormat != DepthFormat.Unknown && Manager.CheckDepthStencilMatch(adapter.Adapter, deviceType, adapter.CurrentDisplayMode.Format, backBufferFormat, depthFormat)) {
                    lstFormats.Add(depthFormat);
                }
            }
            return lstFormats.ToArray();
        }

        /// <summary>
        /// The multisample types that work with the back buffer format.
        /// </summary>
        public static MultiSampleType[] GetMultiSampleTypes(DeviceType deviceType, Format backBufferFormat, DepthFormat depthFormat, bool blnWindowed)
        {
            List<MultiSampleType> lstTypes = new List<MultiSampleType>();
            foreach (MultiSampleType sampleType in Enum.GetValues(typeof(MultiSampleType))) {
                if (Manager.CheckDeviceMultiSampleType(Manager.Adapters.Default.Adapter, deviceType, backBufferFormat, blnWindowed, sampleType)) {
                    lstTypes.Add(sampleType);
                }
            }
            return lstTypes.ToArray();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The device type to use by default: hardware when listed, else the first listed.
        /// </summary>
        public DeviceType GetPreferredDeviceType()
        {
            DeviceType[] arDeviceTypes = GetDeviceTypes();
            return (Array.IndexOf(arDeviceTypes, DeviceType.Hardware) >= 0 || arDeviceTypes.Length == 0) ? DeviceType.Hardware : arDeviceTypes[0];
        }

        /// <summary>
        /// The device types that have at least one valid setting.
        /// </summary>
        public DeviceType[] GetDeviceTypes()
        {
            List<DeviceType> lstDeviceTypes = new List<DeviceType>();
            foreach (ValidSettingsRow row in this.ValidSettings.Rows) {
                if (!lstDeviceTypes.Contains(row.DeviceType)) {
                    lstDeviceTypes.Add(row.DeviceType);
                }
            }
            return lstDeviceTypes.ToArray();
        }

        /// <summary>
        /// The back buffer formats listed for the device type in the current display format.
        /// </summary>
        public Format[] GetBackBufferFormats(DeviceType deviceType, bool blnWindowed)
        {
            List<Format> lstFormats = new List<Format>();
            Format adapterFormat = Manager.Adapters.Default.CurrentDisplayMode.Format;
            foreach (ValidSettingsRow row in this.ValidSettings.Rows) {
                if (row.DeviceType == deviceType && row.AdapterFormat == adapterFormat && row.Windowed == blnWindowed && !lstFormats.Contains(row.BackBufferFormat)) {
                    lstFormats.Add(row.BackBufferFormat);
                }
            }
            return lstFormats.ToArray();
        }

        #endregion

        #region Inner Classes

        /// <summary>
        /// The table of valid device settings.
        /// </summary>
        public class ValidSettingsDataTable : DataTable
        {
            /// <summary>
            /// Creates the table with its columns.
            /// </summary>
            public ValidSettingsDataTable() : base("ValidSettings")
            {
                this.DeviceTypeColumn = this.Columns.Add("DeviceType", typeof(int));
                this.AdapterFormatColumn = this.Columns.Add("AdapterFormat", typeof(int));
                this.BackBufferFormatColumn = this.Columns.Add("BackBufferFormat", typeof(int));
                this.WindowedColumn = this.Columns.Add("Windowed", typeof(int));
            }

            /// <summary>
            /// The number of valid settings.
            /// </summary>
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// The device type column.
            /// </summary>
            public DataColumn DeviceTypeColumn { get; private set; }

            /// <summary>
            /// The adapter format column.
            /// </summary>
            public DataColumn AdapterFormatColumn { get; private set; }

            /// <summary>
            /// The back buffer format column.
            /// </summary>
            public DataColumn BackBufferFormatColumn { get; private set; }

            /// <summary>
            /// The windowed column: 1 for windowed, 0 for full screen.
            /// </summary>
            public DataColumn WindowedColumn { get; private set; }

            /// <summary>
            /// Adds a valid setting.
            /// </summary>
            public void AddValidSettingsRow(DeviceType deviceType, Format adapterFormat, Format backBufferFormat, bool blnWindowed)
            {
                this.Rows.Add((int)deviceType, (int)adapterFormat, (int)backBufferFormat, blnWindowed ? 1 : 0);
            }

            protected override Type GetRowType()
            {
                return typeof(ValidSettingsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ValidSettingsRow(builder);
            }
        }

        /// <summary>
        /// One valid device setting.
        /// </summary>
        public class ValidSettingsRow : DataRow
        {
            /// <summary>
            /// The table the row belongs to.
            /// </summary>
            private readonly ValidSettingsDataTable m_tblValidSettings;

            internal ValidSettingsRow(DataRowBuilder builder) : base(builder)
            {
                m_tblValidSettings = (ValidSettingsDataTable)this.Table;
            }

            /// <summary>
            /// The device type.
            /// </summary>
            public DeviceType DeviceType
            {
                get { return (DeviceType)(int)this[m_tblValidSettings.DeviceTypeColumn]; }
            }

            /// <summary>
            /// The adapter format.
            /// </summary>
            public Format AdapterFormat
            {
                get { return (Format)(int)this[m_tblValidSettings.AdapterFormatColumn]; }
            }

            /// <summary>
            /// The back buffer format.
            /// </summary>
            public Format BackBufferFormat
            {
                get { return (Format)(int)this[m_tblValidSettings.BackBufferFormatColumn]; }
            }

            /// <summary>
            /// Whether the setting is windowed.
            /// </summary>
            public bool Windowed
            {
                get { return (int)this[m_tblValidSettings.WindowedColumn] == 1; }
            }
        }

        #endregion
    }
}
