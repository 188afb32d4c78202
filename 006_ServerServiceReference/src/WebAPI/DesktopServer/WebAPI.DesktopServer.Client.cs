namespace Server.ServiceReference.WebAPI.DesktopServer {
	using System = global::System;
	using PowerLevel = global::Shared.Data.Enums.PowerLevel;
	using PowerState = global::Server.WebAPI.Interface.Models.Enums.PowerState;
	using PowerStateSupported = global::Server.WebAPI.Interface.Models.Enums.PowerStateSupported;
	using WallConfigState = global::Shared.Data.Enums.WallConfigState;
	using WallConfigType = global::Shared.Data.Enums.WallConfigType;
	using WallOperationalState = global::Shared.Data.Enums.WallOperationalState;
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class AlarmRaisedDto {
		[Newtonsoft.Json.JsonProperty("host", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Host { get; set; }
	
		[Newtonsoft.Json.JsonProperty("port", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Port { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static AlarmRaisedDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<AlarmRaisedDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DisplayMemorySlotsDto {
		[Newtonsoft.Json.JsonProperty("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid WallId { get; set; }
	
		[Newtonsoft.Json.JsonProperty("memorySlots", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<string> MemorySlots { get; set; }
	
		[Newtonsoft.Json.JsonProperty("currentMemorySlot", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string CurrentMemorySlot { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isDisplayMemorySupported", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsDisplayMemorySupported { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DisplayMemorySlotsDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayMemorySlotsDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class ProblemDetails {
		private System.Collections.Generic.IDictionary<string, object> _additionalProperties = new System.Collections.Generic.Dictionary<string, object>();
	
		[Newtonsoft.Json.JsonProperty("type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Type { get; set; }
	
		[Newtonsoft.Json.JsonProperty("title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Title { get; set; }
	
		[Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int? Status { get; set; }
	
		[Newtonsoft.Json.JsonProperty("detail", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Detail { get; set; }
	
		[Newtonsoft.Json.JsonProperty("instance", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Instance { get; set; }
	
		[Newtonsoft.Json.JsonExtensionData]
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


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class SetDisplayMemorySlotRequest {
		[Newtonsoft.Json.JsonProperty("memorySlot", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MemorySlot { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static SetDisplayMemorySlotRequest FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<SetDisplayMemorySlotRequest>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DisplayControlPowerStateDto {
		[Newtonsoft.Json.JsonProperty("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid WallId { get; set; }
	
		[Newtonsoft.Json.JsonProperty("supportedPowerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public PowerStateSupported SupportedPowerState { get; set; }
	
		[Newtonsoft.Json.JsonProperty("currentPowerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public PowerState CurrentPowerState { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isScreenTransition", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsScreenTransition { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DisplayControlPowerStateDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlPowerStateDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class SetWallPowerStateRequest {
		[Newtonsoft.Json.JsonProperty("powerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public PowerState PowerState { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static SetWallPowerStateRequest FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<SetWallPowerStateRequest>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DisplayControlPowerLevelDto {
		[Newtonsoft.Json.JsonProperty("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid WallId { get; set; }
	
		[Newtonsoft.Json.JsonProperty("currentAndSupportedPowerLevels", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<DisplayControlPowerLevelInfoDto> CurrentAndSupportedPowerLevels { get; set; }
	
		[Newtonsoft.Json.JsonProperty("currentPowerLevel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public PowerLevel CurrentPowerLevel { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DisplayControlPowerLevelDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlPowerLevelDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DisplayControlPowerLevelInfoDto {
		[Newtonsoft.Json.JsonProperty("supportedPowerLevelFlags", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int SupportedPowerLevelFlags { get; set; }
	
		[Newtonsoft.Json.JsonProperty("currentPowerLevel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public PowerLevel CurrentPowerLevel { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DisplayControlPowerLevelInfoDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlPowerLevelInfoDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class SetWallPowerLevelRequest {
		[Newtonsoft.Json.JsonProperty("powerLevel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public PowerLevel PowerLevel { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static SetWallPowerLevelRequest FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<SetWallPowerLevelRequest>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DisplayControlBrightnessDto {
		[Newtonsoft.Json.JsonProperty("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid WallId { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isDisplayBrightnessSupported", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsDisplayBrightnessSupported { get; set; }
	
		[Newtonsoft.Json.JsonProperty("brightness", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public double Brightness { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DisplayControlBrightnessDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlBrightnessDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class SetWallBrightnessRequest {
		[Newtonsoft.Json.JsonProperty("brightness", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public double Brightness { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static SetWallBrightnessRequest FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<SetWallBrightnessRequest>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DisplayControlContrastDto {
		[Newtonsoft.Json.JsonProperty("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid WallId { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isDisplayContrastSupported", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsDisplayContrastSupported { get; set; }
	
		[Newtonsoft.Json.JsonProperty("contrast", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public double Contrast { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DisplayControlContrastDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlContrastDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class SetWallContrastRequest {
		[Newtonsoft.Json.JsonProperty("contrast", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public double Contrast { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static SetWallContrastRequest FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<SetWallContrastRequest>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DesktopServerInformationDto {
		[Newtonsoft.Json.JsonProperty("serialNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SerialNumber { get; set; }
	
		[Newtonsoft.Json.JsonProperty("dongleType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public DongleType DongleType { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isMultiWallSupported", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsMultiWallSupported { get; set; }
	
		[Newtonsoft.Json.JsonProperty("serverTopology", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public ServerTopologyDto ServerTopology { get; set; }
	
		[Newtonsoft.Json.JsonProperty("serverApplicationVersion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ServerApplicationVersion { get; set; }
	
		[Newtonsoft.Json.JsonProperty("diagnosticSuitePort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int DiagnosticSuitePort { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DesktopServerInformationDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DesktopServerInformationDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class ServerTopologyDto {
		[Newtonsoft.Json.JsonProperty("desktopBounds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public RectangleDto DesktopBounds { get; set; }
	
		[Newtonsoft.Json.JsonProperty("displayGroups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<DisplayGroupDto> DisplayGroups { get; set; }
	
		[Newtonsoft.Json.JsonProperty("screens", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<ScreenDto> Screens { get; set; }
	
		[Newtonsoft.Json.JsonProperty("walls", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<WallDto> Walls { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static ServerTopologyDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<ServerTopologyDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class RectangleDto {
		[Newtonsoft.Json.JsonProperty("height", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Height { get; set; }
	
		[Newtonsoft.Json.JsonProperty("width", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Width { get; set; }
	
		[Newtonsoft.Json.JsonProperty("x", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int X { get; set; }
	
		[Newtonsoft.Json.JsonProperty("y", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Y { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static RectangleDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<RectangleDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DisplayGroupDto {
		[Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Id { get; set; }
	
		[Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; }
	
		[Newtonsoft.Json.JsonProperty("relativeDesktopLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public RectangleDto RelativeDesktopLocation { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DisplayGroupDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayGroupDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class ScreenDto {
		[Newtonsoft.Json.JsonProperty("relativeDesktopLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public RectangleDto RelativeDesktopLocation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("relativeGroupLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public RectangleDto RelativeGroupLocation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("displayControlState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public DisplayControlState DisplayControlState { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isDisplayManagementConfigured", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsDisplayManagementConfigured { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isDisplayConnected", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsDisplayConnected { get; set; }
	
		[Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Id { get; set; }
	
	
		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static ScreenDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<ScreenDto>(data);
		}
	
	}


	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public class WallDto {
		[Newtonsoft.Json.JsonProperty("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid WallId { get; set; }
	
		[Newtonsoft.Json.JsonProperty("wallName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string WallName { get; set; }
	
		[Newtonsoft.Json.JsonProperty("wallPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int WallPort { get; set; }
	
		[Newtonsoft.Json.JsonProperty("cliPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int CliPort { get; set; }
	
		[Newtonsoft.Json.JsonProperty("collaborationPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int CollaborationPort { get; set; }
	
		[Newtonsoft.Json.JsonProperty("autoStart", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool AutoStart { get; set; }
	
		[Newtonsoft.Json.JsonProperty("showInWebUi", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool ShowInWebUi { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isPartition", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsPartition { get; set; }
	
		[Newtonsoft.Json.JsonProperty("displayGroup", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public DisplayGroupDto DisplayGroup { get; set; }
	
		[Newtonsoft.Json.JsonProperty("displayGroupRelativeBounds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public RectangleDto DisplayGroupRelativeBounds { get; set; }
	
		[Newtonsoft.Json.JsonProperty("desktopRelativeBounds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public RectangleDto DesktopRelativeBounds { get; set; }
	
		[Newtonsoft.Json.JsonProperty("screenRectangles", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<RectangleDto> ScreenRectangles { get; set; }
	
		[Newtonsoft.Json.JsonProperty("screens", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<ScreenDto> Screens { get; set; }
	
		[Newtonsoft.Json.JsonProperty("wallStorageDirectory", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string WallStorageDirectory { get; set; }
	
		[Newtonsoft.Json.JsonProperty("configLastUpdated", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime ConfigLastUpdated { get; set; }
	
		[Newtonsoft.Json.JsonProperty("configState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WallConfigState ConfigState { get; set; }
	
		[Newtonsoft.Json.JsonProperty("validationFailures", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<ValidationCodeDto> ValidationFailures { get; set; }
	
		[Newtonsoft.Json.JsonProperty("wallConfigType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WallConfigType WallConfigType { get; set; }
	
		[Newtonsoft.Json.JsonProperty("operationalState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WallOperationalState OperationalState { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isBlueprintWall", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsBlueprintWall { get; set; }
	
		[Newtonsoft.Json.JsonProperty("wallIconName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string WallIconName { get; set; }
	
		[Newtonsoft.Json.JsonProperty("wallColourName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string WallColourName { get; set; }
	
		[Newtonsoft.Json.JsonProperty("displayControlSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public DisplayControlSettingsDto DisplayControlSettings { get; set; }
	
		[Newtonsoft.Json.JsonProperty("layoutSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public LayoutSettingsDto LayoutSettings { get; set; }
	

		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static WallDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<WallDto>(data);
		}
	}
}
