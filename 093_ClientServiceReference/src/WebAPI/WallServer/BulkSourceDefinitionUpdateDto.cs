using System.Collections.Generic;
using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class BulkSourceDefinitionUpdateDto 
    {
        [JsonProperty("sourceDefinitionUpdates", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<SourceDefinitionUpdatedDto> SourceDefinitionUpdates { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static BulkSourceDefinitionUpdateDto FromJson(string data) {
            return JsonConvert.DeserializeObject<BulkSourceDefinitionUpdateDto>(data);
        }
    }
}
