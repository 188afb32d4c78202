using Server.WebAPI.Interface.Models.Enums;
using Server.Domain.Models.Frame;

namespace Client.Cli.WebAPI.WallServer
{
	using System = global::System;
	using System.Collections.Generic;
	using System.Net.Http;
	using System.Net.Http.Headers;
	using Newtonsoft.Json;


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

	/// <summary>
	/// Contains all the possible callbacks
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class CombinedCallbackDto 
	{
		/// <summary>
		/// Gets or sets da alarm raised dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("alarmRaisedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public AlarmRaisedDto AlarmRaisedDto { get; set; }
	
		/// <summary>
		/// Gets or sets da optional for the bulk display region update
		/// </summary>
		[Newtonsoft.Json.JsonProperty("bulkDisplayRegionUpdateDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public BulkDisplayRegionUpdateDto BulkDisplayRegionUpdateDto { get; set; }
	
		/// <summary>
		/// Gets or sets da optional for the bulk source definition update
		/// </summary>
		[Newtonsoft.Json.JsonProperty("bulkSourceDefinitionUpdateDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public BulkSourceDefinitionUpdateDto BulkSourceDefinitionUpdateDto { get; set; }
	
		/// <summary>
		/// Gets or sets da desktop capture image update dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("desktopCaptureImageUpdateDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public DesktopCaptureImageUpdateDto DesktopCaptureImageUpdateDto { get; set; }
	
		/// <summary>
		/// Gets or sets da display region update dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("displayRegionUpdateDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public DisplayRegionUpdateDto DisplayRegionUpdateDto { get; set; }
	
		/// <summary>
		/// Gets or sets da layout added dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("layoutAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public LayoutAddedDto LayoutAddedDto { get; set; }
	
		/// <summary>
		/// Gets or sets da layout deleted dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("layoutDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public LayoutDeletedDto LayoutDeletedDto { get; set; }
	
		/// <summary>
		/// Gets or sets da layout opened dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("layoutOpenedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public LayoutOpenedDto LayoutOpenedDto { get; set; }
	
		/// <summary>
		/// Gets or sets da layout updated dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("layoutUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public LayoutUpdatedDto LayoutUpdatedDto { get; set; }
	
		/// <summary>
		/// Gets or sets da source definition added dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("sourceDefinitionAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public SourceDefinitionAddedDto SourceDefinitionAddedDto { get; set; }
	
		/// <summary>
		/// Gets or sets da source definition deleted dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("sourceDefinitionDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public SourceDefinitionDeletedDto SourceDefinitionDeletedDto { get; set; }
	
		/// <summary>
		/// Gets or sets da source definition updated dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("sourceDefinitionUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public SourceDefinitionUpdatedDto SourceDefinitionUpdatedDto { get; set; }
	
		/// <summary>
		/// Gets or sets da system notification info
		/// </summary>
		[Newtonsoft.Json.JsonProperty("systemNotificationInfoDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public SystemNotificationInfoDto SystemNotificationInfoDto { get; set; }
	
		/// <summary>
		/// Gets or sets da wall topology changed dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("wallTopologyChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WallTopologyChangedDto WallTopologyChangedDto { get; set; }
	
		/// <summary>
		/// Gets or sets da wall desktop template changed dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("wallDesktopTemplateChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WallDesktopTemplateChangedDto WallDesktopTemplateChangedDto { get; set; }
	
		/// <summary>
		/// Gets or sets da window closed dto
		/// </summary>
		[Newtonsoft.Json.JsonProperty("windowClosedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WindowClosedDto WindowClosedDto { get; set; }
	
		/// <summary>
		/// Gets or sets the snapshot complete message
		/// </summary>
		[Newtonsoft.Json.JsonProperty("snapshotCompleteDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public SnapshotCompleteDto SnapshotCompleteDto { get; set; }
	
		/// <summary>
		/// Gets or sets the wall template added message
		/// </summary>
		[Newtonsoft.Json.JsonProperty("wallTemplateAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WallTemplateAddedDto WallTemplateAddedDto { get; set; }
	
		/// <summary>
		/// Gets or sets the wall template deleted message
		/// </summary>
		[Newtonsoft.Json.JsonProperty("wallWallTemplateDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WallTemplateDeletedDto WallWallTemplateDeletedDto { get; set; }
	
		/// <summary>
		/// Gets or sets the wall template updated message
		/// </summary>
		[Newtonsoft.Json.JsonProperty("wallWallTemplateUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public WallTemplateUpdatedDto WallWallTemplateUpdatedDto { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static CombinedCallbackDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<CombinedCallbackDto>(data);
		}
	}

	/// <summary>
	/// Represents an Alarm Raised callback event
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class AlarmRaisedDto 
	{
		/// <summary>
		/// Gets or sets the host of the alarm
		/// </summary>
		[Newtonsoft.Json.JsonProperty("host", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Host { get; set; }
	
		/// <summary>
		/// The port of the alarm
		/// </summary>
		[Newtonsoft.Json.JsonProperty("port", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Port { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static AlarmRaisedDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<AlarmRaisedDto>(data);
		}
	}

	/// <summary>
	/// Bulk display region update message
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class BulkDisplayRegionUpdateDto 
	{
		/// <summary>
		/// The display regions to update
		/// </summary>
		[Newtonsoft.Json.JsonProperty("displayRegionUpdates", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<DisplayRegionUpdateDto> DisplayRegionUpdates { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static BulkDisplayRegionUpdateDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<BulkDisplayRegionUpdateDto>(data);
		}
	}

	/// <summary>
	/// Display region update message
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DisplayRegionUpdateDto 
	{
		/// <summary>
		/// Gets or sets the updated display region
		/// </summary>
		[Newtonsoft.Json.JsonProperty("updatedDisplayRegion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public DisplayRegionDto UpdatedDisplayRegion { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DisplayRegionUpdateDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayRegionUpdateDto>(data);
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

	/// <summary>
	/// Represents a single cell within a wall template
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class TemplateCellDto 
	{
		/// <summary>
		/// The name of the template cell
		/// </summary>
		[Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; }
	
		/// <summary>
		/// The row of the template grid this cell occupies
		/// </summary>
		[Newtonsoft.Json.JsonProperty("row", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Row { get; set; }
	
		/// <summary>
		/// The column of the template grid this cell occupies
		/// </summary>
		[Newtonsoft.Json.JsonProperty("column", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Column { get; set; }
	
		/// <summary>
		/// The row span of the template grid this cell occupies
		/// </summary>
		[Newtonsoft.Json.JsonProperty("rowSpan", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int RowSpan { get; set; }
	
		/// <summary>
		/// The column span of the template grid this cell occupies
		/// </summary>
		[Newtonsoft.Json.JsonProperty("columnSpan", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int ColumnSpan { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static TemplateCellDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateCellDto>(data);
		}
	}

	/// <summary>
	/// Window properties for a display region
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class DisplayRegionWindowPropertiesDto 
	{
		/// <summary>
		/// Whether the aspect ratio is linked
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isAspectRatioLinked", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsAspectRatioLinked { get; set; }
	
		/// <summary>
		/// Whether the dimensions are linked
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isDimensionsLinked", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsDimensionsLinked { get; set; }
	
		/// <summary>
		/// The aspect ratio the dimensions are linked to
		/// </summary>
		[Newtonsoft.Json.JsonProperty("dimensionsLinkedToAspectRatio", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public double DimensionsLinkedToAspectRatio { get; set; }
	
		/// <summary>
		/// The command line window number
		/// </summary>
		[Newtonsoft.Json.JsonProperty("commandLineWindowNumber", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int CommandLineWindowNumber { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static DisplayRegionWindowPropertiesDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayRegionWindowPropertiesDto>(data);
		}
	}

	/// <summary>
	/// Display region border for controlling visual feedback to users
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class WindowFrameDto 
	{
		/// <summary>
		/// Gets or sets the colour frame style
		/// </summary>
		[Newtonsoft.Json.JsonProperty("colourFrameStyle", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public ColourFrameStyle ColourFrameStyle { get; set; }
	
		/// <summary>
		/// Gets or sets the user defined colour
		/// </summary>
		[Newtonsoft.Json.JsonProperty("userDefinedColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public ColourDto UserDefinedColour { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static WindowFrameDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<WindowFrameDto>(data);
		}
	}

	/// <summary>
	/// The bulk source definition update message
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class BulkSourceDefinitionUpdateDto 
	{
		/// <summary>
		/// The source definitions that were updated
		/// </summary>
		[Newtonsoft.Json.JsonProperty("sourceDefinitionUpdates", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<SourceDefinitionUpdatedDto> SourceDefinitionUpdates { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static BulkSourceDefinitionUpdateDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<BulkSourceDefinitionUpdateDto>(data);
		}
	}

	/// <summary>
	/// Source definition update message
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
	public class SourceDefinitionUpdatedDto 
	{
		/// <summary>
		/// Gets or sets the updated source definition
		/// </summary>
		[Newtonsoft.Json.JsonProperty("updatedSourceDefinition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public SourceDefinitionDto UpdatedSourceDefinition { get; set; }


		public string ToJson() {
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
	
		public static SourceDefinitionUpdatedDto FromJson(string data) {
			return Newtonsoft.Json.JsonConvert.DeserializeObject<SourceDefinitionUpdatedDto>(data);
		}
	}

}
