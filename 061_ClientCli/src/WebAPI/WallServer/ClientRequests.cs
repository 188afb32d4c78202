// The wall server's requests as this client sends them: the shape of the server's OpenWindowRequestV2,
// ChangeWindowPositionRequest, UpdateWindowPropertiesRequest and WallFrameModelDto, built from this namespace's
// RectangleDto, SourceOpenParamsDto, WindowFrameDto and ColourDto; and the media location they name.
namespace Client.Cli.WebAPI.WallServer
{
    public class OpenWindowRequestV2
    {
        [Newtonsoft.Json.JsonProperty("sources", Required = Newtonsoft.Json.Required.Always)]
        public System.Collections.Generic.List<SourceOpenParamsDto> Sources { get; set; }

        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto Location { get; set; }

        [Newtonsoft.Json.JsonProperty("templateCell", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TemplateCell { get; set; }

        [Newtonsoft.Json.JsonProperty("commandLineWindowNumber", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CommandLineWindowNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("showBorders", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ShowBorders { get; set; }

        [Newtonsoft.Json.JsonProperty("isTransparent", Required = Newtonsoft.Json.Required.Always)]
        public bool IsTransparent { get; set; }

        [Newtonsoft.Json.JsonProperty("isMaximised", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMaximised { get; set; }

        [Newtonsoft.Json.JsonProperty("isAnchored", Required = Newtonsoft.Json.Required.Always)]
        public bool IsAnchored { get; set; }
    }

    public class ChangeWindowPositionRequest
    {
        [Newtonsoft.Json.JsonProperty("position", Required = Newtonsoft.Json.Required.Always)]
        public RectangleDto Position { get; set; }
    }

    public class UpdateWindowPropertiesRequest
    {
        [Newtonsoft.Json.JsonProperty("hasBorders", Required = Newtonsoft.Json.Required.Always)]
        public bool HasBorders { get; set; }

        [Newtonsoft.Json.JsonProperty("windowFrame", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WindowFrameDto WindowFrame { get; set; }
    }

    public class WallFrameModelDto
    {
        [Newtonsoft.Json.JsonProperty("thickness", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Thickness { get; set; }

        [Newtonsoft.Json.JsonProperty("framesEnabled", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool FramesEnabled { get; set; }

        [Newtonsoft.Json.JsonProperty("wallFrameColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto WallFrameColour { get; set; }
    }

    /// <summary>
    /// Where a banner or favourite is kept, sent as its number: shared by all walls or local to this one.
    /// A banner names the two GlobalData and LocalData, a favourite Wall and Local.
    /// </summary>
    public enum MediaLocation
    {
        NotSet = 0,
        GlobalData = 1,
        LocalData = 2,
        Wall = GlobalData,
        Local = LocalData
    }
}
