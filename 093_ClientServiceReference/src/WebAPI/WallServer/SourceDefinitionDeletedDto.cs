using System;
using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class SourceDefinitionDeletedDto 
    {
        [JsonProperty("deletedSourceDefinitionId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.Guid DeletedSourceDefinitionId { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static SourceDefinitionDeletedDto FromJson(string data) {
            return JsonConvert.DeserializeObject<SourceDefinitionDeletedDto>(data);
        }
    }
}
