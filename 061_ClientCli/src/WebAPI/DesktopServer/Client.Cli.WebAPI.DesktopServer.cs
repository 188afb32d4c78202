using Shared.Data.Enums;

namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AlarmRaisedDto {
        [Newtonsoft.Json.JsonPropertyAttribute("host", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Host { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("port", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Port { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AlarmRaisedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AlarmRaisedDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayMemorySlotsDto {
        [Newtonsoft.Json.JsonPropertyAttribute("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid WallId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("memorySlots", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> MemorySlots { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("currentMemorySlot", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CurrentMemorySlot { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isDisplayMemorySupported", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsDisplayMemorySupported { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DisplayMemorySlotsDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayMemorySlotsDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ProblemDetails {
        [Newtonsoft.Json.JsonPropertyAttribute("type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Type { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Status { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("detail", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Detail { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("instance", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Instance { get; set; }
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties = new System.Collections.Generic.Dictionary<string, object>();
        
        [Newtonsoft.Json.JsonExtensionDataAttribute]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties {
            get { return _additionalProperties; }
            set { _additionalProperties = value; }
        }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ProblemDetails FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ProblemDetails>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetDisplayMemorySlotRequest {
        [Newtonsoft.Json.JsonPropertyAttribute("memorySlot", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MemorySlot { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SetDisplayMemorySlotRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetDisplayMemorySlotRequest>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayControlPowerStateDto {
        [Newtonsoft.Json.JsonPropertyAttribute("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid WallId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("supportedPowerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerStateSupported SupportedPowerState { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("currentPowerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerState CurrentPowerState { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isScreenTransition", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsScreenTransition { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DisplayControlPowerStateDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlPowerStateDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetWallPowerStateRequest {
        [Newtonsoft.Json.JsonPropertyAttribute("powerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerState PowerState { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SetWallPowerStateRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetWallPowerStateRequest>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayControlPowerLevelDto {
        [Newtonsoft.Json.JsonPropertyAttribute("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid WallId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("currentAndSupportedPowerLevels", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayControlPowerLevelInfoDto> CurrentAndSupportedPowerLevels { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("currentPowerLevel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerLevel CurrentPowerLevel { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DisplayControlPowerLevelDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlPowerLevelDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayControlPowerLevelInfoDto {
        [Newtonsoft.Json.JsonPropertyAttribute("supportedPowerLevelFlags", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int SupportedPowerLevelFlags { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("currentPowerLevel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerLevel CurrentPowerLevel { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DisplayControlPowerLevelInfoDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlPowerLevelInfoDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetWallPowerLevelRequest {
        [Newtonsoft.Json.JsonPropertyAttribute("powerLevel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerLevel PowerLevel { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SetWallPowerLevelRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetWallPowerLevelRequest>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayControlBrightnessDto {
        [Newtonsoft.Json.JsonPropertyAttribute("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid WallId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isDisplayBrightnessSupported", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsDisplayBrightnessSupported { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("brightness", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Brightness { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DisplayControlBrightnessDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlBrightnessDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetWallBrightnessRequest {
        [Newtonsoft.Json.JsonPropertyAttribute("brightness", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Brightness { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SetWallBrightnessRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetWallBrightnessRequest>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayControlContrastDto {
        [Newtonsoft.Json.JsonPropertyAttribute("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid WallId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isDisplayContrastSupported", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsDisplayContrastSupported { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("contrast", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Contrast { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DisplayControlContrastDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlContrastDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetWallContrastRequest {
        [Newtonsoft.Json.JsonPropertyAttribute("contrast", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Contrast { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SetWallContrastRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetWallContrastRequest>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DesktopServerInformationDto {
        [Newtonsoft.Json.JsonPropertyAttribute("serialNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SerialNumber { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("dongleType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DongleType DongleType { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isMultiWallSupported", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsMultiWallSupported { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("serverTopology", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ServerTopologyDto ServerTopology { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("serverApplicationVersion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServerApplicationVersion { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("diagnosticSuitePort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int DiagnosticSuitePort { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DesktopServerInformationDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DesktopServerInformationDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ServerTopologyDto {
        [Newtonsoft.Json.JsonPropertyAttribute("desktopBounds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto DesktopBounds { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("displayGroups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayGroupDto> DisplayGroups { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("screens", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ScreenDto> Screens { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("walls", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<WallDto> Walls { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ServerTopologyDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ServerTopologyDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RectangleDto {
        [Newtonsoft.Json.JsonPropertyAttribute("height", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Height { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("width", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Width { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("x", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int X { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("y", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Y { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RectangleDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RectangleDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayGroupDto {
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("relativeDesktopLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto RelativeDesktopLocation { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DisplayGroupDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayGroupDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ScreenDto {
        [Newtonsoft.Json.JsonPropertyAttribute("relativeDesktopLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto RelativeDesktopLocation { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("relativeGroupLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto RelativeGroupLocation { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("displayControlState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlState DisplayControlState { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isDisplayManagementConfigured", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsDisplayManagementConfigured { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isDisplayConnected", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsDisplayConnected { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Id { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ScreenDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ScreenDto>(data);
        }
    }
}
namespace Client.Cli.WebAPI.DesktopServer {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallDto {
        [Newtonsoft.Json.JsonPropertyAttribute("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid WallId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("wallName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("wallPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int WallPort { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("cliPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CliPort { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("collaborationPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CollaborationPort { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("autoStart", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AutoStart { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("showInWebUi", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ShowInWebUi { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isPartition", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsPartition { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("displayGroup", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayGroupDto DisplayGroup { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("displayGroupRelativeBounds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto DisplayGroupRelativeBounds { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("desktopRelativeBounds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto DesktopRelativeBounds { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("screenRectangles", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RectangleDto> ScreenRectangles { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("screens", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ScreenDto> Screens { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("wallStorageDirectory", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallStorageDirectory { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("configLastUpdated", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime ConfigLastUpdated { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("configState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallConfigState ConfigState { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("validationFailures", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ValidationCodeDto> ValidationFailures { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("wallConfigType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallConfigType WallConfigType { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("operationalState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallOperationalState OperationalState { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isBlueprintWall", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsBlueprintWall { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("wallIconName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallIconName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("wallColourName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallColourName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("displayControlSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlSettingsDto DisplayControlSettings { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("layoutSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutSettingsDto LayoutSettings { get; set; }
        
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallDto>(data);
        }
    }
}
