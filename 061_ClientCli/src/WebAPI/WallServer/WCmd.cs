using Server.WebAPI.Interface.Models.Enums;
using BannerBlinkSpeed = Server.Domain.Enums.BannerBlinkSpeed;
using BannerScrollSpeed = Server.Domain.Enums.BannerScrollSpeed;
using TextAlignment = Server.Domain.Enums.TextAlignment;

namespace Client.Cli.WebAPI.WallServer
{
    public partial class WallServerWebAPIClient
    {
    }


    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RunningProcessesDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("runningProcesses", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ProcessInformationDto> RunningProcesses { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static RunningProcessesDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RunningProcessesDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ProcessInformationDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("applicationIconBase64", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ApplicationIconBase64 { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("commandLineArguments", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CommandLineArguments { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("filename", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Filename { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("filepath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Filepath { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("windowTitle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WindowTitle { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static ProcessInformationDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ProcessInformationDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ProblemDetails 
    {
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
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties; }
            set { _additionalProperties = value; }
        }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static ProblemDetails FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ProblemDetails>(data);
        }

        private System.Collections.Generic.IDictionary<string, object> _additionalProperties = new System.Collections.Generic.Dictionary<string, object>();
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class BannerDefinitionDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("bannerDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid BannerDefinitionId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("lifetime", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourceDefinitionLifetime Lifetime { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static BannerDefinitionDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BannerDefinitionDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class BannerDefinitionEditDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("bannerDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid BannerDefinitionId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("mediaLocation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MediaLocation MediaLocation { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("isRssStream", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsRssStream { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("rssUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RssUrl { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("rssDelimiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RssDelimiter { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("rssSeparator", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RssSeparator { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("isRssBrief", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsRssBrief { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("textField", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TextField { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fontColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto FontColour { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fontName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FontName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fontSize", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int FontSize { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("backgroundColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto BackgroundColour { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("isBackgroundTransparent", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsBackgroundTransparent { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("margin", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Margin { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("defaultWidth", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int DefaultWidth { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("flashSpeed", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BannerBlinkSpeed FlashSpeed { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("scrollSpeed", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BannerScrollSpeed ScrollSpeed { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("isDirectionRight", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsDirectionRight { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("rssRefreshTimeInMinutes", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int RssRefreshTimeInMinutes { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("textAlignment", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TextAlignment TextAlignment { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static BannerDefinitionEditDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BannerDefinitionEditDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ColourDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("r", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int R { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("b", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int B { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("g", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int G { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("a", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int A { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static ColourDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ColourDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewBannerDefinitionRequest 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("editModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BannerDefinitionEditDto EditModel { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static NewBannerDefinitionRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewBannerDefinitionRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class BannerAvailableSettingsDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("dpi", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Dpi { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fontInformationDtos", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<FontInformationDto> FontInformationDtos { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static BannerAvailableSettingsDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BannerAvailableSettingsDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class FontInformationDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("fontName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FontName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("scalarPtToPx", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double ScalarPtToPx { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static FontInformationDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FontInformationDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class BannerRegionDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("margin", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Margin { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("cliReferenceId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CliReferenceId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bannerArea", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto BannerArea { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bannerRegionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid BannerRegionId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bannerDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid BannerDefinitionId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("scalarPtToPx", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double ScalarPtToPx { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static BannerRegionDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BannerRegionDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RectangleDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("height", Required = Newtonsoft.Json.Required.Always)]
        public int Height { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("width", Required = Newtonsoft.Json.Required.Always)]
        public int Width { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("x", Required = Newtonsoft.Json.Required.Always)]
        public int X { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("y", Required = Newtonsoft.Json.Required.Always)]
        public int Y { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static RectangleDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RectangleDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewBannerRequest 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("bannerDropPoint", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SizeDto BannerDropPoint { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bannerDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid BannerDefinitionId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("cliReferenceId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CliReferenceId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("overrideDimensions", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool OverrideDimensions { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("dimensionsAreaOverride", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto DimensionsAreaOverride { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("overrideFontSize", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool OverrideFontSize { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fontSizeOverride", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int FontSizeOverride { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static NewBannerRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewBannerRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SizeDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("height", Required = Newtonsoft.Json.Required.Always)]
        public int Height { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("width", Required = Newtonsoft.Json.Required.Always)]
        public int Width { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static SizeDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SizeDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MoveBannerRequest 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("areaMoveTo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto AreaMoveTo { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bannerRegionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid BannerRegionId { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static MoveBannerRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MoveBannerRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SwitchBannerRequest 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("currentBannerRegionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid CurrentBannerRegionId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("newBannerDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid NewBannerDefinitionId { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static SwitchBannerRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SwitchBannerRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DesktopCaptureDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("desktopCapture", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public byte[] DesktopCapture { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static DesktopCaptureDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DesktopCaptureDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayControlPowerStateDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid WallId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("supportedPowerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerStateSupported SupportedPowerState { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("currentPowerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerState CurrentPowerState { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("isTransition", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsTransition { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static DisplayControlPowerStateDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlPowerStateDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetPowerStateRequest 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("powerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerState PowerState { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static SetPowerStateRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetPowerStateRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class FavouriteDefinitionDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Id { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static FavouriteDefinitionDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FavouriteDefinitionDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewFavouriteDefinitionRequest 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("mediaLocation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MediaLocation MediaLocation { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("displayRegion", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid DisplayRegion { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static NewFavouriteDefinitionRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewFavouriteDefinitionRequest>(data);
        }
    }

}
