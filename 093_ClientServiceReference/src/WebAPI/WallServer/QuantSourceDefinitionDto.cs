using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class QuantSourceDefinitionDto 
    {
        [JsonProperty("isPinned", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsPinned { get; set; }
    
        [JsonProperty("desktopName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DesktopName { get; set; }
    
        [JsonProperty("windowIconBase64", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WindowIconBase64 { get; set; }
    
        [JsonProperty("windowTitle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WindowTitle { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static QuantSourceDefinitionDto FromJson(string data) {
            return JsonConvert.DeserializeObject<QuantSourceDefinitionDto>(data);
        }
    }
}
