using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions;

namespace Client.Cli.WebAPI.WallServer
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourceDefinitionExistsWithNameRequest 
    {
        [Newtonsoft.Json.JsonProperty("sourceDefinitionType", Required = Newtonsoft.Json.Required.Always)]
        public SourceDefinitionType SourceDefinitionType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("sourceDefinitionName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string SourceDefinitionName { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourceDefinitionExistsWithNameRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourceDefinitionExistsWithNameRequest>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AddNewCropSourceDefinitionRequest 
    {
        [Newtonsoft.Json.JsonProperty("sourceDefinitionName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string SourceDefinitionName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("parentSourceDefinitionId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Guid ParentSourceDefinitionId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("cropArea", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public RectangleDto CropArea { get; set; } = new RectangleDto();
    
        [Newtonsoft.Json.JsonProperty("parentSourceSize", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public SizeDto ParentSourceSize { get; set; } = new SizeDto();
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AddNewCropSourceDefinitionRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AddNewCropSourceDefinitionRequest>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AddMultipleNewCropSourceDefinitionsRequest 
    {
        [Newtonsoft.Json.JsonProperty("addNewCropSourceDefinitionRequests", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<AddNewCropSourceDefinitionRequest> AddNewCropSourceDefinitionRequests { get; set; } = new System.Collections.ObjectModel.Collection<AddNewCropSourceDefinitionRequest>();
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AddMultipleNewCropSourceDefinitionsRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AddMultipleNewCropSourceDefinitionsRequest>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AddNewSourceDefinitionRequest 
    {
        [Newtonsoft.Json.JsonProperty("sourceDefinitionName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string SourceDefinitionName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isGlobal", Required = Newtonsoft.Json.Required.Always)]
        public bool IsGlobal { get; set; }
    
        [Newtonsoft.Json.JsonProperty("newSourceType", Required = Newtonsoft.Json.Required.Always)]
        public NewSourceType NewSourceType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("newApplicationSourceDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NewApplicationSourceDetailsDto NewApplicationSourceDetails { get; set; }
    
        [Newtonsoft.Json.JsonProperty("newRemoteConnectionSourceDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NewRemoteConnectionSourceDetailsDto NewRemoteConnectionSourceDetails { get; set; }
    
        [Newtonsoft.Json.JsonProperty("newStreamSourceDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NewStreamSourceDetailsDto NewStreamSourceDetails { get; set; }
    
        [Newtonsoft.Json.JsonProperty("newWebSourceDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NewWebSourceDetailsDto NewWebSourceDetails { get; set; }
    
        [Newtonsoft.Json.JsonProperty("tags", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Tags { get; set; }
    
        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Location { get; set; }
    
        [Newtonsoft.Json.JsonProperty("deleteOnLastWindowClose", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool DeleteOnLastWindowClose { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AddNewSourceDefinitionRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AddNewSourceDefinitionRequest>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewApplicationSourceDetailsDto 
    {
        [Newtonsoft.Json.JsonProperty("commandLineArguments", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CommandLineArguments { get; set; }
    
        [Newtonsoft.Json.JsonProperty("windowFileIconBase64", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WindowFileIconBase64 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("filePath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FilePath { get; set; }
    
        [Newtonsoft.Json.JsonProperty("windowTitle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WindowTitle { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewApplicationSourceDetailsDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewApplicationSourceDetailsDto>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewRemoteConnectionSourceDetailsDto 
    {
        [Newtonsoft.Json.JsonProperty("hostName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HostName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("password", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewRemoteConnectionSourceDetailsDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewRemoteConnectionSourceDetailsDto>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewStreamSourceDetailsDto 
    {
        [Newtonsoft.Json.JsonProperty("streamAddress", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Uri StreamAddress { get; set; }
    
        [Newtonsoft.Json.JsonProperty("onDemandAddress", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Uri OnDemandAddress { get; set; }
    
        [Newtonsoft.Json.JsonProperty("username", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Username { get; set; }
    
        [Newtonsoft.Json.JsonProperty("password", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isReadOnly", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsReadOnly { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewStreamSourceDetailsDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewStreamSourceDetailsDto>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class NewWebSourceDetailsDto 
    {
        [Newtonsoft.Json.JsonProperty("siteAddress", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Uri SiteAddress { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isReadOnly", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsReadOnly { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static NewWebSourceDetailsDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewWebSourceDetailsDto>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AddTagToSourceDefinitionRequest 
    {
        [Newtonsoft.Json.JsonProperty("tagName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string TagName { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AddTagToSourceDefinitionRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AddTagToSourceDefinitionRequest>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class RemoveTagFromSourceDefinitionRequest 
    {
        [Newtonsoft.Json.JsonProperty("tagName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string TagName { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static RemoveTagFromSourceDefinitionRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RemoveTagFromSourceDefinitionRequest>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetLocationTagForSourceDefinitionRequest 
    {
        [Newtonsoft.Json.JsonProperty("tagName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string TagName { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SetLocationTagForSourceDefinitionRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetLocationTagForSourceDefinitionRequest>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ChangePinStateRequest 
    {
        [Newtonsoft.Json.JsonProperty("isPinned", Required = Newtonsoft.Json.Required.Always)]
        public bool IsPinned { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ChangePinStateRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ChangePinStateRequest>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertiesDto 
    {
        [Newtonsoft.Json.JsonProperty("groups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SourcePropertyGroupDto> Groups { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourcePropertiesDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertiesDto>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertyGroupDto 
    {
        [Newtonsoft.Json.JsonProperty("groupType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyGroupType GroupType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("sourceProperties", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SourcePropertyDto> SourceProperties { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourcePropertyGroupDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertyGroupDto>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.15.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SourcePropertyDto 
    {
        [Newtonsoft.Json.JsonProperty("sourceDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SourceDefinitionId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("sourceInstanceId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SourceInstanceId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("icon", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyIcon Icon { get; set; }
    
        [Newtonsoft.Json.JsonProperty("propertyType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyType PropertyType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isReadOnly", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsReadOnly { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isCopyableReadOnly", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsCopyableReadOnly { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isResetSupported", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsResetSupported { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueType", Required = Newtonsoft.Json.Required.Always)]
        public SourcePropertyValueType ValueType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueBool", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ValueBool { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueString", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ValueString { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueSize", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SizeDto ValueSize { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueRectangle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto ValueRectangle { get; set; }
    
        [Newtonsoft.Json.JsonProperty("defaultValueBool", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool DefaultValueBool { get; set; }
    
        [Newtonsoft.Json.JsonProperty("defaultValueString", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DefaultValueString { get; set; }
    
        [Newtonsoft.Json.JsonProperty("defaultValueSize", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SizeDto DefaultValueSize { get; set; }
    
        [Newtonsoft.Json.JsonProperty("defaultValueRectangle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto DefaultValueRectangle { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueCropping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyCroppingDto ValueCropping { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueEnum", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyEnumDto ValueEnum { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueIcon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyIconDto ValueIcon { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueRange", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyRangeDto ValueRange { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueTwoState", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyTwoStateDto ValueTwoState { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueAuthenticationInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyAuthenticationDto ValueAuthenticationInfo { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valuePasswordInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyPasswordDto ValuePasswordInfo { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueInt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyIntDto ValueInt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("valueColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SourcePropertyColourDto ValueColour { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isSourceDefault", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsSourceDefault { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isSourceDefaultSet", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsSourceDefaultSet { get; set; }
    
        [Newtonsoft.Json.JsonProperty("displayInClient", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool DisplayInClient { get; set; }
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SourcePropertyDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SourcePropertyDto>(data);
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
}
