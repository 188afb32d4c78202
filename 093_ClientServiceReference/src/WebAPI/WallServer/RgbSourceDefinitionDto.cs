using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class RgbSourceDefinitionDto 
    {
        [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
    
        [JsonProperty("input", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Input { get; set; }
    
        [JsonProperty("isStreaming", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsStreaming { get; set; }
    
        [JsonProperty("streamUri", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StreamUri { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static RgbSourceDefinitionDto FromJson(string data) {
            return JsonConvert.DeserializeObject<RgbSourceDefinitionDto>(data);
        }
    }
}
