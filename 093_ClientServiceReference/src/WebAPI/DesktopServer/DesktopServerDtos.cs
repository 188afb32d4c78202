// The desktop server's Web API DTOs as its generated client sees them: the requests and answers of
// IDesktopServerWebAPIClient and the callbacks of the desktop server's SignalR hub.
using Shared.Data.Enums;

namespace Client.ServiceReference.WebAPI.DesktopServer
{
    #pragma warning disable 1591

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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DesktopServerInformationDto {
        [Newtonsoft.Json.JsonPropertyAttribute("serialNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SerialNumber { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("dongleType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Shared.Licensing.Interface.DongleType DongleType { get; set; }
        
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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ScreenDto {
        [Newtonsoft.Json.JsonPropertyAttribute("relativeDesktopLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto RelativeDesktopLocation { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("relativeGroupLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto RelativeGroupLocation { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("displayControlState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Shared.Data.Enums.DisplayControlState DisplayControlState { get; set; }
        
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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ColourDto {
        [Newtonsoft.Json.JsonPropertyAttribute("a", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int A { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("r", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int R { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("g", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int G { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("b", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int B { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ColourDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ColourDto>(data);
        }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class DisplayControlSettingsDto {
        [Newtonsoft.Json.JsonPropertyAttribute("powerOnAtStartup", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool PowerOnAtStartup { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("powerOffAtShutdown", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool PowerOffAtShutdown { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DisplayControlSettingsDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlSettingsDto>(data);
        }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class FreePortsDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("wallPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int WallPort { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("collaborationPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CollaborationPort { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static FreePortsDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FreePortsDto>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class LayoutSettingsDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("openLayoutOnStartup", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutOnStartup OpenLayoutOnStartup { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("specifiedLayoutId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SpecifiedLayoutId { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static LayoutSettingsDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LayoutSettingsDto>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ScheduleTaskRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("command", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Command { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("scheduleTime", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime ScheduleTime { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ScheduleTaskRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ScheduleTaskRequest>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class UpdateWallRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("showInWebUi", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ShowInWebUi { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("autoStart", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AutoStart { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("collaborationPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CollaborationPort { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("desktopRelativeBounds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto DesktopRelativeBounds { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("displayGroupId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> DisplayGroupId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallColorName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallColorName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallIconName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallIconName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int WallPort { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("displayControlSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlSettingsDto DisplayControlSettings { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("layoutSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutSettingsDto LayoutSettings { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateWallRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWallRequest>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class UpdateWallFrameRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("thickness", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Thickness { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("framesEnabled", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool FramesEnabled { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallFrameColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto WallFrameColour { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateWallFrameRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWallFrameRequest>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class UpdateWallDefaultLayoutRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("openLayoutOnStartup", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutOnStartup OpenLayoutOnStartup { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("lastLayoutId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid LastLayoutId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("specifiedLayoutId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SpecifiedLayoutId { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateWallDefaultLayoutRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWallDefaultLayoutRequest>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class AutoCreateWallsFromDisplayGroupsRequest {
        [Newtonsoft.Json.JsonPropertyAttribute("startWallsAfterCreation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool StartWallsAfterCreation { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AutoCreateWallsFromDisplayGroupsRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AutoCreateWallsFromDisplayGroupsRequest>(data);
        }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ValidationCodeDto {
        [Newtonsoft.Json.JsonPropertyAttribute("validationCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ValidationCode { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("severity", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ValidationFailureSeverity Severity { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ValidationCodeDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ValidationCodeDto>(data);
        }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class DisplayControlBrightnessChangedDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("displayControlBrightnessLevels", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayControlBrightnessDto> DisplayControlBrightnessLevels { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DisplayControlBrightnessChangedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlBrightnessChangedDto>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class DisplayControlContrastChangedDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("displayControlContrastLevels", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayControlContrastDto> DisplayControlContrastLevels { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DisplayControlContrastChangedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlContrastChangedDto>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class DisplayControlMemoryOptionsChangedDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("displayMemoryOptions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayMemorySlotsDto> DisplayMemoryOptions { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DisplayControlMemoryOptionsChangedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlMemoryOptionsChangedDto>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class DisplayControlPowerLevelsChangedDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("displayControlPowerLevels", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayControlPowerLevelDto> DisplayControlPowerLevels { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DisplayControlPowerLevelsChangedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlPowerLevelsChangedDto>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class DisplayControlPowerStatesChangedDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("displayControlPowerStates", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayControlPowerStateDto> DisplayControlPowerStates { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DisplayControlPowerStatesChangedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlPowerStatesChangedDto>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ScreenChangedDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("screen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ScreenDto Screen { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ScreenChangedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ScreenChangedDto>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ServerTopologyChangedDto {
        [Newtonsoft.Json.JsonPropertyAttribute("serverTopology", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ServerTopologyDto ServerTopology { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ServerTopologyChangedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ServerTopologyChangedDto>(data);
        }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class WallAddedDto {
        [Newtonsoft.Json.JsonPropertyAttribute("addedWall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallDto AddedWall { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallAddedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallAddedDto>(data);
        }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class WallDeletedDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid WallId { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static WallDeletedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallDeletedDto>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class WallUpdatedDto {
        [Newtonsoft.Json.JsonPropertyAttribute("updatedWall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallDto UpdatedWall { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallUpdatedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallUpdatedDto>(data);
        }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ConfigReloadRequiredDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("forceTopologyChange", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ForceTopologyChange { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ConfigReloadRequiredDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ConfigReloadRequiredDto>(data);
        }

    }

    #pragma warning restore 1591
}
