namespace Server.Service.WebSocketServer.Properties {
    
    
    [global::System.Configuration.SettingsManageabilityAttribute(global::System.Configuration.SettingsManageability.Roaming)]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.6.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        private Settings() {
            global::System.Windows.Application.Current.Exit += OnExit;
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Xml)]
        public global::Server.Service.WebSocketServer.SerializableDictionary<string, global::System.Collections.Generic.List<global::WallControlMessaging.Models.WallControlSource>> AvailableSources {
            get {
                return ((global::Server.Service.WebSocketServer.SerializableDictionary<string, global::System.Collections.Generic.List<global::WallControlMessaging.Models.WallControlSource>>)(this["AvailableSources"]));
            }
            set {
                this["AvailableSources"] = value;
            }
        }

        private void OnExit(object sender, System.Windows.ExitEventArgs e)
        {
            Save();
        }
    }
}
