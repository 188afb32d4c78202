using Server.WebAPI.Interface.Models.Enums;

namespace Client.Cli.WebAPI.WallServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewFavouriteRequest
    {
        [Newtonsoft.Json.JsonProperty("favouriteDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid FavouriteDefinitionId { get; set; }

        [Newtonsoft.Json.JsonProperty("openArea", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto OpenArea { get; set; }

        [Newtonsoft.Json.JsonProperty("useFavouriteInternalArea", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool UseFavouriteInternalArea { get; set; }

        [Newtonsoft.Json.JsonProperty("lockToRegion", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool LockToRegion { get; set; }

        [Newtonsoft.Json.JsonProperty("regionName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RegionName { get; set; }

        [Newtonsoft.Json.JsonProperty("cliId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CliId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewFavouriteRequest FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewFavouriteRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SwitchFavouriteRequest
    {
        [Newtonsoft.Json.JsonProperty("favouriteDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid FavouriteDefinitionId { get; set; }

        [Newtonsoft.Json.JsonProperty("displayRegionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid DisplayRegionId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SwitchFavouriteRequest FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SwitchFavouriteRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LayoutInformationDto
    {
        [Newtonsoft.Json.JsonProperty("layoutId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid LayoutId { get; set; }

        [Newtonsoft.Json.JsonProperty("layoutName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LayoutName { get; set; }

        [Newtonsoft.Json.JsonProperty("isDirty", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsDirty { get; set; }

        [Newtonsoft.Json.JsonProperty("isLocalLayout", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsLocalLayout { get; set; }

        [Newtonsoft.Json.JsonProperty("clientWallInstanceId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid ClientWallInstanceId { get; set; }

        [Newtonsoft.Json.JsonProperty("templateInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutTemplateInformationDto TemplateInformation { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LayoutInformationDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LayoutInformationDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LayoutTemplateInformationDto
    {
        [Newtonsoft.Json.JsonProperty("rows", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Rows { get; set; }

        [Newtonsoft.Json.JsonProperty("columns", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Columns { get; set; }

        [Newtonsoft.Json.JsonProperty("cells", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ClientLayoutTemplateCellDto> Cells { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LayoutTemplateInformationDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LayoutTemplateInformationDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ClientLayoutTemplateCellDto
    {
        [Newtonsoft.Json.JsonProperty("row", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Row { get; set; }

        [Newtonsoft.Json.JsonProperty("column", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Column { get; set; }

        [Newtonsoft.Json.JsonProperty("rowSpan", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int RowSpan { get; set; }

        [Newtonsoft.Json.JsonProperty("columnSpan", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int ColumnSpan { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ClientLayoutTemplateCellDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ClientLayoutTemplateCellDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LocalLayoutDto
    {
        [Newtonsoft.Json.JsonProperty("xml", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Xml { get; set; }

        [Newtonsoft.Json.JsonProperty("layoutName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string LayoutName { get; set; }

        [Newtonsoft.Json.JsonProperty("filepath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Filepath { get; set; }

        [Newtonsoft.Json.JsonProperty("clientWallInstanceId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid ClientWallInstanceId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LocalLayoutDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LocalLayoutDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OsdModelDto
    {
        [Newtonsoft.Json.JsonProperty("osdId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid OsdId { get; set; }

        [Newtonsoft.Json.JsonProperty("isTextBasedOsd", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsTextBasedOsd { get; set; }

        [Newtonsoft.Json.JsonProperty("textDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OsdTextDto TextDto { get; set; }

        [Newtonsoft.Json.JsonProperty("fontDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OsdFontDto FontDto { get; set; }

        [Newtonsoft.Json.JsonProperty("backgroundPositionDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OsdBackgroundPositionDto BackgroundPositionDto { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static OsdModelDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OsdModelDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OsdTextDto
    {
        [Newtonsoft.Json.JsonProperty("osdText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OsdText { get; set; }

        [Newtonsoft.Json.JsonProperty("isTextWrappingEnabled", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsTextWrappingEnabled { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static OsdTextDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OsdTextDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OsdFontDto
    {
        [Newtonsoft.Json.JsonProperty("isBold", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsBold { get; set; }

        [Newtonsoft.Json.JsonProperty("isItalic", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsItalic { get; set; }

        [Newtonsoft.Json.JsonProperty("isUnderlined", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsUnderlined { get; set; }

        [Newtonsoft.Json.JsonProperty("fontSize", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int FontSize { get; set; }

        [Newtonsoft.Json.JsonProperty("fontColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto FontColour { get; set; }

        [Newtonsoft.Json.JsonProperty("fontName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FontName { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static OsdFontDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OsdFontDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OsdBackgroundPositionDto
    {
        [Newtonsoft.Json.JsonProperty("leftMargin", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int LeftMargin { get; set; }

        [Newtonsoft.Json.JsonProperty("rightMargin", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int RightMargin { get; set; }

        [Newtonsoft.Json.JsonProperty("topMargin", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int TopMargin { get; set; }

        [Newtonsoft.Json.JsonProperty("bottomMargin", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int BottomMargin { get; set; }

        [Newtonsoft.Json.JsonProperty("alignment", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AlignmentArea Alignment { get; set; }

        [Newtonsoft.Json.JsonProperty("isOsdScaled", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsOsdScaled { get; set; }

        [Newtonsoft.Json.JsonProperty("isBackgroundTransparent", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsBackgroundTransparent { get; set; }

        [Newtonsoft.Json.JsonProperty("backgroundColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto BackgroundColour { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static OsdBackgroundPositionDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OsdBackgroundPositionDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OsdAvailableSettingsDto
    {
        [Newtonsoft.Json.JsonProperty("variableKeys", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> VariableKeys { get; set; }

        [Newtonsoft.Json.JsonProperty("fonts", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Fonts { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static OsdAvailableSettingsDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OsdAvailableSettingsDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewRegionSourcesRequest
    {
        [Newtonsoft.Json.JsonProperty("windowHandle", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string WindowHandle { get; set; }

        [Newtonsoft.Json.JsonProperty("templateCellId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TemplateCellId { get; set; }

        [Newtonsoft.Json.JsonProperty("sourceIds", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<System.Guid> SourceIds { get; set; } = new System.Collections.ObjectModel.Collection<System.Guid>();

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewRegionSourcesRequest FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewRegionSourcesRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UpdateRegionSourcesRequest
    {
        [Newtonsoft.Json.JsonProperty("windowHandle", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string WindowHandle { get; set; }

        [Newtonsoft.Json.JsonProperty("templateCellId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TemplateCellId { get; set; }

        [Newtonsoft.Json.JsonProperty("skipVisionNoSignalCarousel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool SkipVisionNoSignalCarousel { get; set; }

        [Newtonsoft.Json.JsonProperty("sources", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<SourceScheduleDto> Sources { get; set; } = new System.Collections.ObjectModel.Collection<SourceScheduleDto>();

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UpdateRegionSourcesRequest FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateRegionSourcesRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourceScheduleDto
    {
        [Newtonsoft.Json.JsonProperty("sourceScheduleId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Guid SourceScheduleId { get; set; }

        [Newtonsoft.Json.JsonProperty("buffer", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.TimeSpan Buffer { get; set; }

        [Newtonsoft.Json.JsonProperty("startTime", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.TimeSpan StartTime { get; set; }

        [Newtonsoft.Json.JsonProperty("endTime", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.TimeSpan EndTime { get; set; }

        [Newtonsoft.Json.JsonProperty("duration", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.TimeSpan Duration { get; set; }

        [Newtonsoft.Json.JsonProperty("sourceDefinitionId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Guid SourceDefinitionId { get; set; }

        [Newtonsoft.Json.JsonProperty("sourceInstanceId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Guid SourceInstanceId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourceScheduleDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourceScheduleDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UpdateOsdRequest
    {
        [Newtonsoft.Json.JsonProperty("osdId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid OsdId { get; set; }

        [Newtonsoft.Json.JsonProperty("isTextBasedOsd", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsTextBasedOsd { get; set; }

        [Newtonsoft.Json.JsonProperty("textDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OsdTextDto TextDto { get; set; }

        [Newtonsoft.Json.JsonProperty("fontDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OsdFontDto FontDto { get; set; }

        [Newtonsoft.Json.JsonProperty("backgroundPositionDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OsdBackgroundPositionDto BackgroundPositionDto { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UpdateOsdRequest FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateOsdRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ColourBorderDto
    {
        [Newtonsoft.Json.JsonProperty("borderColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto BorderColour { get; set; }

        [Newtonsoft.Json.JsonProperty("borderAltColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto BorderAltColour { get; set; }

        [Newtonsoft.Json.JsonProperty("leftBorderWidth", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int LeftBorderWidth { get; set; }

        [Newtonsoft.Json.JsonProperty("topBorderWidth", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int TopBorderWidth { get; set; }

        [Newtonsoft.Json.JsonProperty("rightBorderWidth", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int RightBorderWidth { get; set; }

        [Newtonsoft.Json.JsonProperty("bottomBorderWidth", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int BottomBorderWidth { get; set; }

        [Newtonsoft.Json.JsonProperty("dimensionLinked", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool DimensionLinked { get; set; }

        [Newtonsoft.Json.JsonProperty("scaleWithSourceSize", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ScaleWithSourceSize { get; set; }

        [Newtonsoft.Json.JsonProperty("useCarouselDefaultColours", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool UseCarouselDefaultColours { get; set; }

        [Newtonsoft.Json.JsonProperty("useEasing", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool UseEasing { get; set; }

        [Newtonsoft.Json.JsonProperty("flashSpeed", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BorderFlashSpeed FlashSpeed { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ColourBorderDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ColourBorderDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewRegionSourcesRequestV2
    {
        [Newtonsoft.Json.JsonProperty("windowHandle", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string WindowHandle { get; set; }

        [Newtonsoft.Json.JsonProperty("templateCellId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TemplateCellId { get; set; }

        [Newtonsoft.Json.JsonProperty("sources", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<SourceOpenParamsDto> Sources { get; set; } = new System.Collections.ObjectModel.Collection<SourceOpenParamsDto>();

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewRegionSourcesRequestV2 FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewRegionSourcesRequestV2>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourceOpenParamsDto
    {
        [Newtonsoft.Json.JsonProperty("sourceId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SourceId { get; set; }

        [Newtonsoft.Json.JsonProperty("sqxOpenSourceParamDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SqxOpenSourceParamDto SqxOpenSourceParamDto { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourceOpenParamsDto FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourceOpenParamsDto>(data);
        }
    }
}
