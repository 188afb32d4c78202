/*
 * Defines the JSON bodies exchanged with the wall server. Some carry a window handle, a snapshot
 * result or a template. Some create, name, tag or pin source definitions. One is a nested tree of
 * source properties. Each class is a plain property bag: its Newtonsoft JsonProperty attributes
 * fix the key names and decide what happens when a key is missing or null, and a ToJson/FromJson
 * pair wraps JsonConvert. Outer objects hold inner DTOs, such as a batch holding crop requests,
 * and serializing the outer one writes the whole tree. Instances share no state and need no call
 * order, beyond filling required members before ToJson.
 */
using Client.Domain.Enums;
namespace Client.ServiceReference.WebAPI.WallServer
{
    #pragma warning disable // Disable all warnings

    using System = global::System;

    /// <summary>
    /// Carries only a window handle string. Under Required.Default with NullValueHandling.Ignore, a
    /// null handle is left out of ToJson output, and a body without the key, or with it set to
    /// null, reads back as a null handle.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WindowClosedDto 
    {
        [global::Newtonsoft.Json.JsonProperty("windowHandle", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WindowHandle { get; set; }

        /// <summary>
        /// Calls JsonConvert without explicit settings, so any JsonConvert.DefaultSettings
        /// configured elsewhere in the process apply. Every ToJson in this file follows this same
        /// pattern.
        /// </summary>
        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <summary>
        /// Returns null when data is the JSON literal null, throws ArgumentNullException when data
        /// itself is null, and throws a JsonReaderException on malformed text. Under default
        /// settings, unknown keys are skipped, as in every FromJson below.
        /// </summary>
        public static WindowClosedDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<WindowClosedDto>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SnapshotCompleteDto 
    {
        /// <summary>
        /// Wraps a single SourceSnapshotDto. When it is null the key is dropped from the output
        /// entirely, not written as null, so a reader sees a missing key and a null as the same.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("sourceSnapshotDto", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourceSnapshotDto SourceSnapshotDto { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SnapshotCompleteDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<SnapshotCompleteDto>(data);
        }
    }

    /// <summary>
    /// Holds a request id, the source size, the raw snapshot bytes and an error value. The class
    /// does not tie these together, so any combination of them can be set and a reader has to check
    /// each field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourceSnapshotDto 
    {
        /// <summary>
        /// Guid is a value type, so neither DisallowNull nor the Ignore handling can drop it from
        /// output, and an unset id is written as Guid.Empty. On reading, a missing key leaves
        /// Guid.Empty, while an explicit null throws a JsonSerializationException.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("snapshotRequestId", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SnapshotRequestId { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("sourceSize", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SizeDto SourceSize { get; set; }
        
        /// <summary>
        /// Newtonsoft writes a byte array as a single base64 string and decodes it on reading.
        /// Every 3 bytes become 4 characters, so a 3000-byte image takes 4000 characters of JSON. A
        /// null array is omitted.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("snapshot", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public byte[] Snapshot { get; set; }
        
        /// <summary>
        /// As a non-nullable enum this is always written, holding the enum's zero value if never
        /// assigned. A JSON null for this key makes FromJson throw rather than being skipped.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("sourceSnapshotError", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourceSnapshotError SourceSnapshotError { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourceSnapshotDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<SourceSnapshotDto>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallTemplateAddedDto 
    {
        /// <summary>
        /// Holds the template carried by this body. The next two classes have the same shape and
        /// differ only in their key name, so reading a body keyed deletedTemplate through this
        /// class gives a null AddedTemplate rather than an error.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("addedTemplate", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDto AddedTemplate { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallTemplateAddedDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<WallTemplateAddedDto>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallTemplateDeletedDto 
    {
        /// <summary>
        /// Same rules as AddedTemplate. A body whose key is addedTemplate or updatedTemplate leaves
        /// this property null when read through this class.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("deletedTemplate", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDto DeletedTemplate { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallTemplateDeletedDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<WallTemplateDeletedDto>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallTemplateUpdatedDto 
    {
        /// <summary>
        /// Same rules again. Only the updatedTemplate key fills it, and any other key is skipped
        /// without error.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("updatedTemplate", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDto UpdatedTemplate { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static WallTemplateUpdatedDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<WallTemplateUpdatedDto>(data);
        }
    }

    /// <summary>
    /// Both members use Required.Always, so FromJson throws a JsonSerializationException if either
    /// key is absent or null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourceDefinitionExistsWithNameRequest 
    {
        /// <summary>
        /// The enum can never be null, so ToJson always writes it, even its zero value when it was
        /// never assigned. The Always rule therefore only catches a missing or null key when
        /// reading.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("sourceDefinitionType", Required = global::Newtonsoft.Json.Required.Always)]
        public SourceDefinitionType SourceDefinitionType { get; set; }
        
        /// <summary>
        /// Must be present and non-null on reading, and ToJson throws while it is still null. Where
        /// DataAnnotations validation is run, it also rejects empty or whitespace-only names, so a
        /// name such as a single space passes JSON reading but fails validation.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("sourceDefinitionName", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string SourceDefinitionName { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourceDefinitionExistsWithNameRequest FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<SourceDefinitionExistsWithNameRequest>(data);
        }
    }

    /// <summary>
    /// Describes one crop: a name, the area to cut, and the parent definition id and parent size it
    /// relates to. All four members are Required.Always, so a body missing any of them fails
    /// FromJson.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AddNewCropSourceDefinitionRequest 
    {
        [global::Newtonsoft.Json.JsonProperty("sourceDefinitionName", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string SourceDefinitionName { get; set; }
        
        /// <summary>
        /// Starts as a new RectangleDto, so a freshly built request already satisfies
        /// Required.Always and ToJson does not throw. Assigning null here brings that failure back.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("cropArea", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public RectangleDto CropArea { get; set; } = new RectangleDto();
        
        /// <summary>
        /// Always makes the key mandatory when reading. An unassigned Guid is still written as
        /// Guid.Empty, so forgetting to set the parent id is not caught by ToJson.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("parentSourceDefinitionId", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public System.Guid ParentSourceDefinitionId { get; set; }
        
        /// <summary>
        /// Starts non-null for the same reason as CropArea. Its contents stay at SizeDto's own
        /// defaults until they are assigned.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("parentSourceSize", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public SizeDto ParentSourceSize { get; set; } = new SizeDto();

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AddNewCropSourceDefinitionRequest FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<AddNewCropSourceDefinitionRequest>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AddMultipleNewCropSourceDefinitionsRequest 
    {
        /// <summary>
        /// Starts as an empty Collection, so ToJson writes an empty array instead of throwing on
        /// null. On reading, Newtonsoft fills this existing collection: a missing key throws, an
        /// empty array gives zero requests, and each item is held to the Always rules of
        /// AddNewCropSourceDefinitionRequest.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("addNewCropSourceDefinitionRequests", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<AddNewCropSourceDefinitionRequest> AddNewCropSourceDefinitionRequests { get; set; } = new System.Collections.ObjectModel.Collection<AddNewCropSourceDefinitionRequest>();

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AddMultipleNewCropSourceDefinitionsRequest FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<AddMultipleNewCropSourceDefinitionsRequest>(data);
        }
    }

    /// <summary>
    /// Only the name, IsGlobal and NewSourceType are mandatory. The four detail objects are
    /// optional, and only the non-null ones appear in the JSON. Which detail object belongs to a
    /// given NewSourceType is not expressed in this class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AddNewSourceDefinitionRequest 
    {
        [global::Newtonsoft.Json.JsonProperty("sourceDefinitionName", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string SourceDefinitionName { get; set; }
        
        /// <summary>
        /// Always on a bool only has an effect when reading: the key must be present. ToJson always
        /// writes it, as false when it was never assigned.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("isGlobal", Required = global::Newtonsoft.Json.Required.Always)]
        public bool IsGlobal { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("newSourceType", Required = global::Newtonsoft.Json.Required.Always)]
        public NewSourceType NewSourceType { get; set; }
        
        /// <summary>
        /// Omitted when null, as are the three detail objects after it, so a body normally carries
        /// just the detail object for the chosen type.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("newApplicationSourceDetails", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public NewApplicationSourceDetailsDto NewApplicationSourceDetails { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("newRemoteConnectionSourceDetails", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public NewRemoteConnectionSourceDetailsDto NewRemoteConnectionSourceDetails { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("newStreamSourceDetails", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public NewStreamSourceDetailsDto NewStreamSourceDetails { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("newWebSourceDetails", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public NewWebSourceDetailsDto NewWebSourceDetails { get; set; }
        
        /// <summary>
        /// A null list is omitted, while an empty list is written as an empty array, so the two can
        /// be told apart in the JSON. On reading, a present key produces a new list.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("tags", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Tags { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("location", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Location { get; set; }
        
        /// <summary>
        /// DisallowNull on a bool makes the key optional on reading, where an absent key leaves
        /// false but an explicit null throws. ToJson writes the key every time.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("deleteOnLastWindowClose", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool DeleteOnLastWindowClose { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AddNewSourceDefinitionRequest FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<AddNewSourceDefinitionRequest>(data);
        }
    }

    /// <summary>
    /// All four strings are optional and dropped when null. WindowFileIconBase64 is carried as
    /// plain text, and this class neither decodes it nor checks its format.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewApplicationSourceDetailsDto 
    {
        [global::Newtonsoft.Json.JsonProperty("commandLineArguments", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CommandLineArguments { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("windowFileIconBase64", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WindowFileIconBase64 { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("filePath", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FilePath { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("windowTitle", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WindowTitle { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewApplicationSourceDetailsDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<NewApplicationSourceDetailsDto>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewRemoteConnectionSourceDetailsDto 
    {
        /// <summary>
        /// Both strings are optional and follow the same rule: a null value is left out of the
        /// output rather than written as null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("hostName", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HostName { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("password", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewRemoteConnectionSourceDetailsDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<NewRemoteConnectionSourceDetailsDto>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewStreamSourceDetailsDto 
    {
        /// <summary>
        /// Newtonsoft writes a Uri as a JSON string and turns the string back into a Uri on
        /// reading. A null address is omitted, as is OnDemandAddress below.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("streamAddress", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Uri StreamAddress { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("onDemandAddress", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Uri OnDemandAddress { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("username", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Username { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("password", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password { get; set; }
        
        /// <summary>
        /// Same rule as DeleteOnLastWindowClose above: the key is optional when reading, it is
        /// always written, and it is false by default.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("isReadOnly", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsReadOnly { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewStreamSourceDetailsDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<NewStreamSourceDetailsDto>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewWebSourceDetailsDto 
    {
        /// <summary>
        /// Written as a string like the stream addresses, and omitted when null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("siteAddress", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Uri SiteAddress { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("isReadOnly", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsReadOnly { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewWebSourceDetailsDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<NewWebSourceDetailsDto>(data);
        }
    }

    /// <summary>
    /// This class and the next two have one identical tagName member with identical rules, so their
    /// JSON bodies are interchangeable. Only the class chosen in code tells them apart.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AddTagToSourceDefinitionRequest 
    {
        /// <summary>
        /// Required.Always plus the DataAnnotations Required attribute: FromJson throws on a
        /// missing or null tag, ToJson throws if it was never set, and validation also rejects
        /// empty or whitespace-only names.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("tagName", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string TagName { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AddTagToSourceDefinitionRequest FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<AddTagToSourceDefinitionRequest>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RemoveTagFromSourceDefinitionRequest 
    {
        [global::Newtonsoft.Json.JsonProperty("tagName", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string TagName { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RemoveTagFromSourceDefinitionRequest FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<RemoveTagFromSourceDefinitionRequest>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetLocationTagForSourceDefinitionRequest 
    {
        /// <summary>
        /// Same rules as the tag name in the two classes above. A null value here makes ToJson
        /// throw.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("tagName", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string TagName { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SetLocationTagForSourceDefinitionRequest FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<SetLocationTagForSourceDefinitionRequest>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ChangePinStateRequest 
    {
        /// <summary>
        /// False is a real value here, not an absent one. ToJson always writes the key, and
        /// FromJson throws if it is missing.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("isPinned", Required = global::Newtonsoft.Json.Required.Always)]
        public bool IsPinned { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ChangePinStateRequest FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<ChangePinStateRequest>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertiesDto 
    {
        /// <summary>
        /// Top of a three-level tree: this list of groups, each group's list of properties, and
        /// each property's value fields. A null list is omitted, and a present key is read into a
        /// new list.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("groups", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SourcePropertyGroupDto> Groups { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourcePropertiesDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertiesDto>(data);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertyGroupDto 
    {
        /// <summary>
        /// A non-nullable enum under DisallowNull: it may be absent on reading, leaving the zero
        /// value, but an explicit null throws.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("groupType", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyGroupType GroupType { get; set; }
        
        /// <summary>
        /// Optional and dropped when null. Each item follows SourcePropertyDto's rules, so one item
        /// without valueType makes reading of the whole tree fail.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("sourceProperties", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SourcePropertyDto> SourceProperties { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourcePropertyGroupDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertyGroupDto>(data);
        }
    }

    /// <summary>
    /// ValueType is the only member that must be present on reading. Every value and default-value
    /// field beside it is optional, and this class does not tie any of them to ValueType, so code
    /// reading a property has to pick the matching field itself.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertyDto 
    {
        /// <summary>
        /// Both ids follow the Guid rule used elsewhere in this file: always written, Guid.Empty
        /// when unset, and an explicit null throws on reading.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("sourceDefinitionId", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SourceDefinitionId { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("sourceInstanceId", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SourceInstanceId { get; set; }
        
        /// <summary>
        /// A non-nullable enum, so it is always written and takes its zero value when the key is
        /// absent.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("icon", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyIcon Icon { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("propertyType", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyType PropertyType { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("isReadOnly", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsReadOnly { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("isCopyableReadOnly", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsCopyableReadOnly { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("isResetSupported", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsResetSupported { get; set; }
        
        /// <summary>
        /// FromJson throws if valueType is missing or null, so it is the one key every property
        /// body must carry.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("valueType", Required = global::Newtonsoft.Json.Required.Always)]
        public SourcePropertyValueType ValueType { get; set; }
        
        /// <summary>
        /// Always written, and false when unset. A false here therefore looks the same as a
        /// property that never had a bool value. The same holds for DefaultValueBool and for every
        /// bool flag in this class.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("valueBool", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ValueBool { get; set; }
        
        /// <summary>
        /// Reference-typed fields such as this one are dropped when null, so a serialized property
        /// usually carries only the value fields that were filled in, next to all the bool flags.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("valueString", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ValueString { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valueSize", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SizeDto ValueSize { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valueRectangle", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto ValueRectangle { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("defaultValueBool", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool DefaultValueBool { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("defaultValueString", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DefaultValueString { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("defaultValueSize", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SizeDto DefaultValueSize { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("defaultValueRectangle", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto DefaultValueRectangle { get; set; }
        
        /// <summary>
        /// This field and the typed value objects after it are all optional and omitted when null.
        /// Several can be set at once without complaint from serialization.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("valueCropping", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyCroppingDto ValueCropping { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valueEnum", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyEnumDto ValueEnum { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valueIcon", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyIconDto ValueIcon { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valueRange", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyRangeDto ValueRange { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valueTwoState", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyTwoStateDto ValueTwoState { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valueAuthenticationInfo", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyAuthenticationDto ValueAuthenticationInfo { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valuePasswordInfo", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyPasswordDto ValuePasswordInfo { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valueInt", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyIntDto ValueInt { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valueColour", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyColourDto ValueColour { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("valueEncryptionInfo", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyEncryptionDto ValueEncryptionInfo { get; set; }
        
        /// <summary>
        /// Both flags are plain bools, always written and false by default. Nothing in this class
        /// links IsSourceDefault to IsSourceDefaultSet, so each must be set on its own.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("isSourceDefault", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsSourceDefault { get; set; }
        
        [global::Newtonsoft.Json.JsonProperty("isSourceDefaultSet", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsSourceDefaultSet { get; set; }
        
        /// <summary>
        /// Same rule as the other bool flags: the key is optional on reading, an explicit null
        /// throws, and the flag is always written.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("displayInClient", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool DisplayInClient { get; set; }

        public string ToJson() 
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <summary>
        /// Reading a property body without valueType throws here, even when every other key is
        /// present. A body that carries only valueType succeeds and leaves every other member at
        /// its default.
        /// </summary>
        public static SourcePropertyDto FromJson(string data) 
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertyDto>(data);
        }
    }

}

#pragma warning restore // Enable all warnings
