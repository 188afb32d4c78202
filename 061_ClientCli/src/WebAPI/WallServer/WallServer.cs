using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Server.WebAPI.Interface.Models.Enums;

namespace Client.Cli.WebAPI.WallServer {
    /// <summary>
    ///  A DTO object that contains the definition of a source.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourceDefinitionDto
    {
        /// <summary>
        ///  The unique id of this source definition.
        ///  This is expected to be unchanged for the lifetime of this server instance.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sourceDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SourceDefinitionId { get; set; }
    
        /// <summary>
        ///  The id of the source definition that created this source.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("parentSourceDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid ParentSourceDefinitionId { get; set; }
    
        /// <summary>
        ///  The name of the source definition.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        /// <summary>
        ///  The ID of this source.
        ///  This is different from the unique SourceDefintionId. Specifically this is the public-facing ID used to
        ///  refer to a source in subcommands.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("identity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Identity { get; set; }
    
        /// <summary>
        ///  The type of the source definition.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sourceDefinitionType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourceDefinitionType SourceDefinitionType { get; set; }
    
        /// <summary>
        ///  Whether this source definition is global and accessible to all clients. In practice this is true for all
        ///  client-accessible sources (RGB, AppSource, Crop), and false for all client-inaccessible sources (SQX).
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isGlobal", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsGlobal { get; set; }
    
        /// <summary>
        ///  Whether this source definition can be deleted by a controller directly. In practice this must be true for isGlobal sources to
        ///  be deleted, but is not a guarantee - sources under control of e.g., desktop duplication may be non-deletable even if they are global.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isDeletable", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsDeletable { get; set; }
    
        /// <summary>
        ///  Whether this source definition is croppable.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isCroppable", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsCroppable { get; set; }
    
        /// <summary>
        ///  The lifetime of this source.
        ///  This setting determines how long a source hangs around before it is considered "dead".
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sourceDefinitionLifetime", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourceDefinitionLifetime SourceDefinitionLifetime { get; set; }
    
        /// <summary>
        ///  Whether this source definition supports OSD.
        ///  This property is intended to inform clients whether they should even attempt to flag a source for OSD, as
        ///  SQX and similar sources do not support OSD.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("supportsOsd", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool SupportsOsd { get; set; }
    
        /// <summary>
        ///  Whether this source definition supports coloured borders.
        ///  Clients should not ever attempt to set border colours or display border colour settings to the user unless
        ///  this property is true, otherwise server will ignore these settings.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("supportsColouredBorders", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool SupportsColouredBorders { get; set; }
    
        /// <summary>
        ///  Whether this source definition can support Visual Source Buffering.
        ///  Clients should not ever attempt to set any parameter relating to Visual Source Buffering on any Surface
        ///  that contains this Source Definition unless this property is true, otherwise the server will almost
        ///  certainly misbehave.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("canBuffer", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CanBuffer { get; set; }
    
        /// <summary>
        ///  A duplicate of the lifetime field, this should not be used.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lifetime", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourceDefinitionLifetime Lifetime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("locationTag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TagDto LocationTag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("tags", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TagDto> Tags { get; set; }
    
        /// <summary>
        ///  If this source is an application source, the applicationSourceDefinition will be non-null and contain
        ///  source type-specific metadata.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("applicationSourceDefinition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ApplicationSourceDefinitionDto ApplicationSourceDefinition { get; set; }
    
        /// <summary>
        ///  If this source is a crop source, the cropSourceDefinition will be non-null and contain
        ///  source type-specific metadata.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cropSourceDefinition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CropSourceDefinitionDto CropSourceDefinition { get; set; }
    
        /// <summary>
        ///  If this source is a quant source, the quantSourceDefinition will be non-null and contain
        ///  source type-specific metadata.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("quantSourceDefinition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public QuantSourceDefinitionDto QuantSourceDefinition { get; set; }
    
        /// <summary>
        ///  If this source is an applicable remote desktop source, then this will be non-null and contain the full
        ///  remote connection info. No passwords in this instance, but still potentially sensitive.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("remoteConnectionInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RemoteConnectionInfoDto RemoteConnectionInfo { get; set; }
    
        /// <summary>
        ///  If this source is an RGB source, the rgbSourceDefinition will be non-null and contain
        ///  source type-specific metadata.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rgbSourceDefinition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RgbSourceDefinitionDto RgbSourceDefinition { get; set; }
    
        /// <summary>
        ///  If this source is a SQX source, the sqxSourceDefinition will be non-null and contain source type-specific metadata.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sqxSourceDefinition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SqxSourceDefinitionDto SqxSourceDefinition { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourceDefinitionDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourceDefinitionDto>(data);
        }
    }

    /// <summary>
    ///  A tag describing a source. The same DTO used for locations and generic tagging.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TagDto
    {
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TagDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TagDto>(data);
        }
    }

    /// <summary>
    ///  Intended for use describing a source definition that is an application source.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ApplicationSourceDefinitionDto
    {
        /// <summary>
        ///  The base64 encoding of the png file for the program's icon.
        ///  If this is not present, then there is no defined icon.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("applicationIconBase64", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ApplicationIconBase64 { get; set; }
    
        /// <summary>
        ///  Whether this program source is open.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isOpen", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsOpen { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ApplicationSourceDefinitionDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ApplicationSourceDefinitionDto>(data);
        }
    }

    /// <summary>
    ///  A source definition object representing a crop object.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CropSourceDefinitionDto
    {
        /// <summary>
        ///  The current crop rectangle in coordinates of the original source.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cropRectangle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto CropRectangle { get; set; }
    
        /// <summary>
        ///  The original (uncropped) source's size.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("originalSourceSize", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SizeDto OriginalSourceSize { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static CropSourceDefinitionDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CropSourceDefinitionDto>(data);
        }
    }

    /// <summary>
    ///  A source definition object representing a 4K Quant capture.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class QuantSourceDefinitionDto
    {
        /// <summary>
        ///  Whether this window being captured is pinned by the user.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isPinned", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsPinned { get; set; }
    
        [Newtonsoft.Json.JsonProperty("desktopName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DesktopName { get; set; }
    
        /// <summary>
        ///  Window icon (base64 encoded PNG)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("windowIconBase64", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WindowIconBase64 { get; set; }
    
        /// <summary>
        ///  Window title captured
        /// </summary>
        [Newtonsoft.Json.JsonProperty("windowTitle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WindowTitle { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static QuantSourceDefinitionDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QuantSourceDefinitionDto>(data);
        }
    }

    /// <summary>
    ///  A suitable DTO for use with RDP and VNC sources.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RemoteConnectionInfoDto
    {
        [Newtonsoft.Json.JsonProperty("remoteConnectionAddress", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RemoteConnectionAddress { get; set; }
    
        [Newtonsoft.Json.JsonProperty("remoteConnectionPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int RemoteConnectionPort { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RemoteConnectionInfoDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RemoteConnectionInfoDto>(data);
        }
    }

    /// <summary>
    ///  A source definition object for an RGB capture source.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RgbSourceDefinitionDto
    {
        /// <summary>
        ///  The current active status of the input. False if not active, true if the input can be mapped to desktop/layout.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
    
        /// <summary>
        ///  The input ID, corresponding to its port on a device.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("input", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Input { get; set; }
    
        /// <summary>
        ///  Whether this RGB source is also streaming, and available as a video feed.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isStreaming", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsStreaming { get; set; }
    
        /// <summary>
        ///  If this RGB source is streaming, the URI of a protocol handler that can play the stream.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("streamUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string StreamUri { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RgbSourceDefinitionDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RgbSourceDefinitionDto>(data);
        }
    }

    /// <summary>
    ///  A source definition object for the SQX HTML5 player source.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SqxSourceDefinitionDto
    {
        [Newtonsoft.Json.JsonProperty("onDemandUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OnDemandUri { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SqxSourceDefinitionDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SqxSourceDefinitionDto>(data);
        }
    }

    /// <summary>
    ///  Desktop capture image update
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DesktopCaptureImageUpdateDto
    {
        /// <summary>
        ///  PNG data
        /// </summary>
        [Newtonsoft.Json.JsonProperty("imageBytes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public byte[] ImageBytes { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DesktopCaptureImageUpdateDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DesktopCaptureImageUpdateDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LayoutAddedDto
    {
        [Newtonsoft.Json.JsonProperty("addedLayout", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutInformationDto AddedLayout { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LayoutAddedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LayoutAddedDto>(data);
        }
    }

    /// <summary>
    ///  A layout has been deleted, and will be no longer usable. Any desktops referencing this layout must be considered
    ///  "dead".
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LayoutDeletedDto
    {
        /// <summary>
        ///  The id of the deleted layout
        /// </summary>
        [Newtonsoft.Json.JsonProperty("deletedLayoutId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid DeletedLayoutId { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LayoutDeletedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LayoutDeletedDto>(data);
        }
    }

    /// <summary>
    ///  A layout has been opened and may be used as normal.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LayoutOpenedDto
    {
        [Newtonsoft.Json.JsonProperty("openedLayout", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutInformationDto OpenedLayout { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LayoutOpenedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LayoutOpenedDto>(data);
        }
    }

    /// <summary>
    ///  An already known layout has been updated.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LayoutUpdatedDto
    {
        [Newtonsoft.Json.JsonProperty("updatedLayout", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutInformationDto UpdatedLayout { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LayoutUpdatedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LayoutUpdatedDto>(data);
        }
    }

    /// <summary>
    ///  Notification of a new source definition
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourceDefinitionAddedDto
    {
        [Newtonsoft.Json.JsonProperty("addedSourceDefinition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourceDefinitionDto AddedSourceDefinition { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourceDefinitionAddedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourceDefinitionAddedDto>(data);
        }
    }

    /// <summary>
    ///  Notification that a source definition has been deleted. All known clean ups should be considered.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourceDefinitionDeletedDto
    {
        /// <summary>
        ///  The definition id of the deleted source.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("deletedSourceDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid DeletedSourceDefinitionId { get; set; }
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourceDefinitionDeletedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourceDefinitionDeletedDto>(data);
        }
    }

    /// <summary>
    ///  Used for the notification about system notifications.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SystemNotificationInfoDto
    {
        /// <summary>
        ///  The type of system notification.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("type", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SystemNotificationType Type { get; set; }
    
        [Newtonsoft.Json.JsonProperty("headerId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HeaderId { get; set; }
    
        /// <summary>
        ///  The raw English-specific string for the heading, in case global string table does not include the custom type
        /// </summary>
        [Newtonsoft.Json.JsonProperty("headerDefaultText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HeaderDefaultText { get; set; }
    
        [Newtonsoft.Json.JsonProperty("bodyId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BodyId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("bodyDefaultText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BodyDefaultText { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rawHeader", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RawHeader { get; set; }
    
        [Newtonsoft.Json.JsonProperty("rawBody", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RawBody { get; set; }
    
        /// <summary>
        ///  Some types of body messsages have composite substitution parameters inside of the body.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("extraBody", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> ExtraBody { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SystemNotificationInfoDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SystemNotificationInfoDto>(data);
        }
    }

    /// <summary>
    ///  The wall topology changed and this might have legacytopologypointer or desktoptopology changes
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallTopologyChangedDto
    {
        /// <summary>
        ///  The new wall topology
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wallTopology", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallTopologyDto WallTopology { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallTopologyChangedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallTopologyChangedDto>(data);
        }
    }

    /// <summary>
    ///  Wall topology
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallTopologyDto
    {
        /// <summary>
        ///  The size of the entire wall
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wallBounds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SizeDto WallBounds { get; set; }
    
        /// <summary>
        ///  List of rects that describe the wall. This may be empty, if outputBindingsEnabled is false
        /// </summary>
        [Newtonsoft.Json.JsonProperty("screenRectangles", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RectangleDto> ScreenRectangles { get; set; }
    
        /// <summary>
        ///  Whether the wall supports wall controller/display control features
        /// </summary>
        [Newtonsoft.Json.JsonProperty("displayControlSupported", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool DisplayControlSupported { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallTopologyDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallTopologyDto>(data);
        }
    }

    /// <summary>
    ///  The template of the current wall has been updated.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallDesktopTemplateChangedDto
    {
        [Newtonsoft.Json.JsonProperty("wallTemplate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDto WallTemplate { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallDesktopTemplateChangedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallDesktopTemplateChangedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WindowClosedDto
    {
        [Newtonsoft.Json.JsonProperty("windowHandle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WindowHandle { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WindowClosedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WindowClosedDto>(data);
        }
    }

    /// <summary>
    ///  Notification of the completion of a snapshot.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SnapshotCompleteDto
    {
        [Newtonsoft.Json.JsonProperty("sourceSnapshotDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourceSnapshotDto SourceSnapshotDto { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SnapshotCompleteDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SnapshotCompleteDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourceSnapshotDto
    {
        [Newtonsoft.Json.JsonProperty("snapshotRequestId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SnapshotRequestId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("sourceSize", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SizeDto SourceSize { get; set; }
    
        [Newtonsoft.Json.JsonProperty("snapshot", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public byte[] Snapshot { get; set; }
    
        [Newtonsoft.Json.JsonProperty("sourceSnapshotError", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourceSnapshotError SourceSnapshotError { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourceSnapshotDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourceSnapshotDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallTemplateAddedDto
    {
        [Newtonsoft.Json.JsonProperty("addedTemplate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDto AddedTemplate { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallTemplateAddedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallTemplateAddedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallTemplateDeletedDto
    {
        [Newtonsoft.Json.JsonProperty("deletedTemplate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDto DeletedTemplate { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallTemplateDeletedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallTemplateDeletedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallTemplateUpdatedDto
    {
        [Newtonsoft.Json.JsonProperty("updatedTemplate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDto UpdatedTemplate { get; set; }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallTemplateUpdatedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallTemplateUpdatedDto>(data);
        }
    }
}
