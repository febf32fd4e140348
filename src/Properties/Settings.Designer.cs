namespace AViD.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Unknown")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::Microsoft.DirectX.Direct3D.Format BackBufferFormat {
            get {
                return ((global::Microsoft.DirectX.Direct3D.Format)(this["BackBufferFormat"]));
            }
            set {
                this["BackBufferFormat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Unknown")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::Microsoft.DirectX.Direct3D.DepthFormat DepthStencilFormat {
            get {
                return ((global::Microsoft.DirectX.Direct3D.DepthFormat)(this["DepthStencilFormat"]));
            }
            set {
                this["DepthStencilFormat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HardwareVertexProcessing")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::Microsoft.DirectX.Direct3D.CreateFlags VertexProcessingFlag {
            get {
                return ((global::Microsoft.DirectX.Direct3D.CreateFlags)(this["VertexProcessingFlag"]));
            }
            set {
                this["VertexProcessingFlag"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::Microsoft.DirectX.Direct3D.MultiSampleType MultiSample {
            get {
                return ((global::Microsoft.DirectX.Direct3D.MultiSampleType)(this["MultiSample"]));
            }
            set {
                this["MultiSample"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::Microsoft.DirectX.Direct3D.PresentInterval PresentationInterval {
            get {
                return ((global::Microsoft.DirectX.Direct3D.PresentInterval)(this["PresentationInterval"]));
            }
            set {
                this["PresentationInterval"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Hardware")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::Microsoft.DirectX.Direct3D.DeviceType DeviceType {
            get {
                return ((global::Microsoft.DirectX.Direct3D.DeviceType)(this["DeviceType"]));
            }
            set {
                this["DeviceType"] = value;
            }
        }
    }
}
