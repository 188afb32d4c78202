using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class ApplicationSourceDefinitionDto 
    {
        [JsonProperty("applicationIconBase64", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ApplicationIconBase64 { get; set; }
    
        [JsonProperty("isOpen", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsOpen { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static ApplicationSourceDefinitionDto FromJson(string data) {
            return JsonConvert.DeserializeObject<ApplicationSourceDefinitionDto>(data);
        }
    }
}
