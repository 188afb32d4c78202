using Client.Domain.Enums;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class SourceDefinitionDto 
    {
        [JsonProperty("sourceDefinitionId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.Guid SourceDefinitionId { get; set; }
    
        [JsonProperty("parentSourceDefinitionId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.Guid ParentSourceDefinitionId { get; set; }
    
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [JsonProperty("identity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Identity { get; set; }
    
        [JsonProperty("sourceDefinitionType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public SourceDefinitionType SourceDefinitionType { get; set; }
    
        [JsonProperty("isGlobal", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsGlobal { get; set; }
    
        [JsonProperty("isDeletable", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsDeletable { get; set; }
    
        [JsonProperty("isCroppable", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsCroppable { get; set; }
    
        [JsonProperty("sourceDefinitionLifetime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public SourceDefinitionLifetime SourceDefinitionLifetime { get; set; }
    
        [JsonProperty("supportsOsd", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool SupportsOsd { get; set; }
    
        [JsonProperty("supportsColouredBorders", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool SupportsColouredBorders { get; set; }
    
        [JsonProperty("canBuffer", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool CanBuffer { get; set; }
    
        [JsonProperty("lifetime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public SourceDefinitionLifetime Lifetime { get; set; }
    
        [JsonProperty("locationTag", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TagDto LocationTag { get; set; }
    
        [JsonProperty("tags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TagDto> Tags { get; set; }
    
        [JsonProperty("applicationSourceDefinition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ApplicationSourceDefinitionDto ApplicationSourceDefinition { get; set; }
    
        [JsonProperty("cropSourceDefinition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CropSourceDefinitionDto CropSourceDefinition { get; set; }
    
        [JsonProperty("quantSourceDefinition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public QuantSourceDefinitionDto QuantSourceDefinition { get; set; }
    
        [JsonProperty("remoteConnectionInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RemoteConnectionInfoDto RemoteConnectionInfo { get; set; }
    
        [JsonProperty("rgbSourceDefinition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RgbSourceDefinitionDto RgbSourceDefinition { get; set; }
    
        [JsonProperty("sqxSourceDefinition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SqxSourceDefinitionDto SqxSourceDefinition { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static SourceDefinitionDto FromJson(string data) {
            return JsonConvert.DeserializeObject<SourceDefinitionDto>(data);
        }
    }
}
