// The wall server's models as its generated client sees them: the DTOs, requests and enums that the
// client's calls, translators and view models name in this namespace. Enums that the client keeps
// in its own domain (source definition kinds and lifetimes, powers, licences) are those types.
namespace Client.ServiceReference.WebAPI.WallServer
{
    #pragma warning disable // Disable all warnings

    using System = global::System;
    using Client.Domain.Enums;
    using Shared.Data.Enums;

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
    public partial class DeleteTemplateRequest 
    {
        [Newtonsoft.Json.JsonProperty("templateId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid TemplateId { get; set; }

        [Newtonsoft.Json.JsonProperty("templateName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TemplateName { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DeleteTemplateRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DeleteTemplateRequest>(data);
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

	/// <summary>
	/// Display region representation, can contain a source, and sub-regions
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DisplayRegionDto 
	{
		/// <summary>
		/// The id of the display region
		/// </summary>
		[Newtonsoft.Json.JsonProperty("displayRegionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid DisplayRegionId { get; set; }
	
		/// <summary>
		/// Whether the display region is a carousel
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isCarousel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsCarousel { get; set; }
	
		/// <summary>
		/// Whether the carousel in the display region is running
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isCarouselActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsCarouselActive { get; set; }
	
		/// <summary>
		/// Whether the "No Signal" slide is skipped in the carousel
		/// </summary>
		[Newtonsoft.Json.JsonProperty("skipVisionNoSignalCarousel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool SkipVisionNoSignalCarousel { get; set; }
	
		/// <summary>
		/// Whether the carousel is anchored
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isAnchored", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsAnchored { get; set; }
	
		/// <summary>
		/// The list of available sources
		/// </summary>
		[Newtonsoft.Json.JsonProperty("sources", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<SourceScheduleDto> Sources { get; set; }
	
		/// <summary>
		/// The source currently being displayed
		/// </summary>
		[Newtonsoft.Json.JsonProperty("currentSource", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public SourceScheduleDto CurrentSource { get; set; }
	
		/// <summary>
		/// The regions displayed inside of the display region
		/// </summary>
		[Newtonsoft.Json.JsonProperty("regions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<DisplayRegionDto> Regions { get; set; }
	
		/// <summary>
		/// The title of the display region
		/// </summary>
		[Newtonsoft.Json.JsonProperty("title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Title { get; set; }
	
		/// <summary>
		/// The bounds of the display region on the wall
		/// </summary>
		[Newtonsoft.Json.JsonProperty("windowRect", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public RectangleDto WindowRect { get; set; }
	
		/// <summary>
		/// The window handle of the display region
		/// </summary>
		[Newtonsoft.Json.JsonProperty("windowHandle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string WindowHandle { get; set; }
	
		/// <summary>
		/// The wall template the display region is on
		/// </summary>
		[Newtonsoft.Json.JsonProperty("template", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public TemplateDto Template { get; set; }
	
		/// <summary>
		/// The window style of the display region
		/// </summary>
		[Newtonsoft.Json.JsonProperty("windowStyle", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WindowStyle WindowStyle { get; set; }
	
		/// <summary>
		/// Whether the background of the display region is see-through
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isTransparent", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsTransparent { get; set; }
	
		/// <summary>
		/// The angle of rotation of the display region
		/// </summary>
		[Newtonsoft.Json.JsonProperty("rotation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Rotation { get; set; }
	
		/// <summary>
		/// The name of the template cell this display region occupies
		/// </summary>
		[Newtonsoft.Json.JsonProperty("templateCellName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string TemplateCellName { get; set; }
	
		/// <summary>
		/// The row of the template grid this display region occupies
		/// </summary>
		[Newtonsoft.Json.JsonProperty("row", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Row { get; set; }
	
		/// <summary>
		/// The column of the template grid this display region occupies
		/// </summary>
		[Newtonsoft.Json.JsonProperty("column", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Column { get; set; }
	
		/// <summary>
		/// The row span of the template grid this display region occupies
		/// </summary>
		[Newtonsoft.Json.JsonProperty("rowSpan", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int RowSpan { get; set; }
	
		/// <summary>
		/// The column span of the template grid this display region occupies
		/// </summary>
		[Newtonsoft.Json.JsonProperty("columnSpan", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int ColumnSpan { get; set; }
	
		/// <summary>
		/// The window properties for this display region
		/// </summary>
		[Newtonsoft.Json.JsonProperty("windowPropertiesDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public DisplayRegionWindowPropertiesDto WindowPropertiesDto { get; set; }
	
		/// <summary>
		/// Whether the selected source has audio available
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isAudioSupportedOnCurrentSource", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsAudioSupportedOnCurrentSource { get; set; }
	
		/// <summary>
		/// Whether the current source has audio running.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isAudioEnabled", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsAudioEnabled { get; set; }
	
		/// <summary>
		/// Gets or sets a value indicating whether the region is maximised.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isMaximised", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsMaximised { get; set; }
	
		/// <summary>
		/// Whether the OSD is enabled for the region in the current layout.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isOsdConfigured", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsOsdConfigured { get; set; }
	
		/// <summary>
		/// Whether a coloured border is enabled for the region in the current layout.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hasColouredBorderConfigured", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool HasColouredBorderConfigured { get; set; }
	
		/// <summary>
		/// The coloured border around the region, if enabled.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("windowFrame", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WindowFrameDto WindowFrame { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DisplayRegionDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayRegionDto>(data);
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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertyCroppingDto 
    {
        [Newtonsoft.Json.JsonProperty("croppingState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CroppingState CroppingState { get; set; }
    
        [Newtonsoft.Json.JsonProperty("originalSourceName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OriginalSourceName { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourcePropertyCroppingDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertyCroppingDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertyEnumDto 
    {
        [Newtonsoft.Json.JsonProperty("currentValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CurrentValue { get; set; }
    
        [Newtonsoft.Json.JsonProperty("defaultValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int DefaultValue { get; set; }
    
        [Newtonsoft.Json.JsonProperty("enumItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SourcePropertyEnumItemDto> EnumItems { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourcePropertyEnumDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertyEnumDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertyIconDto 
    {
        [Newtonsoft.Json.JsonProperty("iconBase64", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IconBase64 { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourcePropertyIconDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertyIconDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertyRangeDto 
    {
        [Newtonsoft.Json.JsonProperty("minimum", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Minimum { get; set; }
    
        [Newtonsoft.Json.JsonProperty("maximum", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Maximum { get; set; }
    
        [Newtonsoft.Json.JsonProperty("defaultValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int DefaultValue { get; set; }
    
        [Newtonsoft.Json.JsonProperty("currentValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CurrentValue { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourcePropertyRangeDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertyRangeDto>(data);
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

	/// <summary>
	/// Template that determines the wall layout
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class TemplateDto 
	{
		/// <summary>
		/// The id of the wall template
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Id { get; set; }
	
		/// <summary>
		/// The name of the wall template
		/// </summary>
		[Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; }
	
		/// <summary>
		/// The total number of rows in the template grid
		/// </summary>
		[Newtonsoft.Json.JsonProperty("totalRows", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int TotalRows { get; set; }
	
		/// <summary>
		/// The total number of columns in the template grid
		/// </summary>
		[Newtonsoft.Json.JsonProperty("totalColumns", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int TotalColumns { get; set; }
	
		/// <summary>
		/// The cells that are in the template grid
		/// </summary>
		[Newtonsoft.Json.JsonProperty("cells", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<TemplateCellDto> Cells { get; set; }
	
		/// <summary>
		/// Gets or sets a value indicating whether this is a read only default template
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isReadOnlyDefaultTemplate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsReadOnlyDefaultTemplate { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static TemplateDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateDto>(data);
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

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class UpdateTemplateRequest 
    {
        [Newtonsoft.Json.JsonProperty("templateId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid TemplateId { get; set; }

        [Newtonsoft.Json.JsonProperty("template", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDto Template { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UpdateTemplateRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateTemplateRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertyEnumItemDto 
    {
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Value { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourcePropertyEnumItemDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertyEnumItemDto>(data);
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

	/// <summary>
	/// Contains rate and start time for an open source
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class SqxOpenSourceParamDto 
	{
		/// <summary>
		/// Gets or sets rate of the graph
		/// </summary>
		[Newtonsoft.Json.JsonProperty("rate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public double Rate { get; set; }
	
		/// <summary>
		/// Gets or sets unix timestamp for the start of the history
		/// </summary>
		[Newtonsoft.Json.JsonProperty("startTime", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public long StartTime { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static SqxOpenSourceParamDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<SqxOpenSourceParamDto>(data);
		}
	}

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class AddNewTemplateRequest
    {
        [Newtonsoft.Json.JsonProperty("template", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDto Template { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class ChangeAudioStateRequest
    {
        [Newtonsoft.Json.JsonProperty("audioEnabled", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AudioEnabled { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class ChangeWindowPositionRequest
    {
        [Newtonsoft.Json.JsonProperty("position", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto Position { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class ChangeWindowStateRequest
    {
        [Newtonsoft.Json.JsonProperty("isMaximised", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsMaximised { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class ChangeWindowZOrderRequest
    {
        [Newtonsoft.Json.JsonProperty("orderPosition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WindowZOrderPosition OrderPosition { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class ProviderDto
    {
        [Newtonsoft.Json.JsonProperty("providerName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProviderName { get; set; }

        [Newtonsoft.Json.JsonProperty("supportsGlobalMedia", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool SupportsGlobalMedia { get; set; }

        [Newtonsoft.Json.JsonProperty("supportsAddingSources", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool SupportsAddingSources { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class SourcePropertyAuthenticationDto
    {
        [Newtonsoft.Json.JsonProperty("username", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Username { get; set; }

        [Newtonsoft.Json.JsonProperty("password", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password { get; set; }

        [Newtonsoft.Json.JsonProperty("isPasswordConfigured", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsPasswordConfigured { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class SourcePropertyColourDto
    {
        [Newtonsoft.Json.JsonProperty("currentValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto CurrentValue { get; set; }

        [Newtonsoft.Json.JsonProperty("defaultValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto DefaultValue { get; set; }

        [Newtonsoft.Json.JsonProperty("supportsAlpha", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool SupportsAlpha { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class SourcePropertyEncryptionDto
    {
        [Newtonsoft.Json.JsonProperty("enumList", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<EnumContainer> EnumList { get; set; }

        [Newtonsoft.Json.JsonProperty("propertyValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int PropertyValue { get; set; }

        [Newtonsoft.Json.JsonProperty("password", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password { get; set; }

        [Newtonsoft.Json.JsonProperty("isPasswordConfigured", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsPasswordConfigured { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class SourcePropertyIntDto
    {
        [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Value { get; set; }

        [Newtonsoft.Json.JsonProperty("defaultValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int DefaultValue { get; set; }

        [Newtonsoft.Json.JsonProperty("min", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Min { get; set; }

        [Newtonsoft.Json.JsonProperty("max", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Max { get; set; }

        [Newtonsoft.Json.JsonProperty("units", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public UnitsType Units { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class SourcePropertyPasswordDto
    {
        [Newtonsoft.Json.JsonProperty("password", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password { get; set; }

        [Newtonsoft.Json.JsonProperty("isPasswordConfigured", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsPasswordConfigured { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class SourcePropertyTwoStateDto
    {
        [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool Value { get; set; }

        [Newtonsoft.Json.JsonProperty("defaultValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool DefaultValue { get; set; }

        [Newtonsoft.Json.JsonProperty("leftDescription", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LeftDescription { get; set; }

        [Newtonsoft.Json.JsonProperty("rightDescription", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RightDescription { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class UpdateCropSourceDefinitionRequest
    {
        [Newtonsoft.Json.JsonProperty("cropArea", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto CropArea { get; set; }

        [Newtonsoft.Json.JsonProperty("originalSourceSize", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SizeDto OriginalSourceSize { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class ChangeWindowIdRequest
    {
        [Newtonsoft.Json.JsonProperty("windowId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int WindowId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class DesktopCaptureRequest
    {
        [Newtonsoft.Json.JsonProperty("captureResolution", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CaptureResolution CaptureResolution { get; set; }

        [Newtonsoft.Json.JsonProperty("maximumImageSizeInBytes", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int MaximumImageSizeInBytes { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class WallFrameModelDto
    {
        [Newtonsoft.Json.JsonProperty("thickness", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Thickness { get; set; }

        [Newtonsoft.Json.JsonProperty("framesEnabled", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool FramesEnabled { get; set; }

        [Newtonsoft.Json.JsonProperty("wallFrameColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto WallFrameColour { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class ApplyWindowTemplateRequest
    {
        [Newtonsoft.Json.JsonProperty("templateId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid TemplateId { get; set; }

        [Newtonsoft.Json.JsonProperty("regionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid RegionId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class ChangeCarouselStateRequest
    {
        [Newtonsoft.Json.JsonProperty("templateCellName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TemplateCellName { get; set; }

        [Newtonsoft.Json.JsonProperty("isCarouselActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsCarouselActive { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class ChangeRegionCarouselStateRequest
    {
        [Newtonsoft.Json.JsonProperty("templateCellName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TemplateCellName { get; set; }

        [Newtonsoft.Json.JsonProperty("isCarousel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsCarousel { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class SetWallTemplateRequest
    {
        [Newtonsoft.Json.JsonProperty("templateId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid TemplateId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class RunningProcessesDto
    {
        [Newtonsoft.Json.JsonProperty("runningProcesses", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ProcessInformationDto> RunningProcesses { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class DisplayRegionUpdateDto
    {
        [Newtonsoft.Json.JsonProperty("updatedDisplayRegion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayRegionDto UpdatedDisplayRegion { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class BulkDisplayRegionUpdateDto
    {
        [Newtonsoft.Json.JsonProperty("displayRegionUpdates", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<DisplayRegionUpdateDto> DisplayRegionUpdates { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class BannerDefinitionAddedDto
    {
        [Newtonsoft.Json.JsonProperty("addedBannerDefinition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BannerDefinitionDto AddedBannerDefinition { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public partial class EnumContainer
    {
        [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Value { get; set; }

        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum BannerBlinkSpeed
    {
        Stopped = 0,

        Slow = 1,

        Medium = 2,

        Fast = 3,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum BannerScrollSpeed
    {
        Stopped = 0,

        Slow = 1,

        Medium = 2,

        Fast = 3,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum BorderFlashSpeed
    {
        None = 0,

        Slow = 1,

        Medium = 2,

        Fast = 3,

        FlashOff = None,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum AlignmentArea
    {
        TopLeft = 0,

        Top = 1,

        TopRight = 2,

        Left = 3,

        Center = 4,

        Right = 5,

        BottomLeft = 6,

        Bottom = 7,

        BottomRight = 8,

        None = 9,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum CaptureResolution
    {
        Automatic = 0,

        Resolution4K = 1,

        Resolution2K = 2,

        ResolutionFhd = 3,

        ResolutionHd = 4,

        High = 5,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum CroppingState
    {
        Correct = 0,

        OriginalResolutionChanged = 1,

        OverCropped = 2,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum MediaLocation
    {
        NotSet = 0,

        Global = 1,

        Local = 2,

        SubmeterSpecific = Local,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum NewSourceType
    {
        ApplicationSource = 0,

        RemoteConnection = 1,

        StreamSource = 2,

        WebSource = 3,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum SourcePropertyGroupType
    {
        Instance = 0,

        Input = 1,

        Source = 2,

        Presets = 3,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum SourcePropertyValueType
    {
        Bool = 0,

        Int = 1,

        String = 2,

        Size = 3,

        Rectangle = 4,

        Cropping = 5,

        Enum = 6,

        Icon = 7,

        Range = 8,

        TwoState = 9,

        Authentication = 10,

        Password = 11,

        Colour = 12,

        Encryption = 13,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum TextAlignment
    {
        Left = 0,

        Centre = 1,

        Right = 2,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum UnitsType
    {
        None = 0,

        Seconds = 1,

        Pixels = 2,

        Percentage = 3,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum WindowStyle
    {
        None = 0,

        SingleBorderWindow = 1,

        ThreeDBorderWindow = 2,

        ToolWindow = 3,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum WindowZOrderPosition
    {
        FrontMost = 0,

        BackMost = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum DongleType
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"UnknownDongle")]
        UnknownDongle = 0,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"GreenDongle")]
        GreenDongle = 1,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"RedDongle")]
        RedDongle = 2,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"StandardDongle")]
        StandardDongle = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"ProDongle")]
        ProDongle = 4,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"Vms1Dongle")]
        Vms1Dongle = 5,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"Vms2Dongle")]
        Vms2Dongle = 6,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"Vms3Dongle")]
        Vms3Dongle = 7,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"BasicDongle")]
        BasicDongle = 8,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"GaliaBasic")]
        GaliaBasic = 31,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"GaliaStandard")]
        GaliaStandard = 32,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"GaliaPlus")]
        GaliaPlus = 33,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"GaliaPlusHdr")]
        GaliaPlusHdr = 34,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"GaliaPro")]
        GaliaPro = 35,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"GaliaProHdr")]
        GaliaProHdr = 36,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = @"Viewer")]
        Viewer = 37,

        Basic = BasicDongle,
    }
}
