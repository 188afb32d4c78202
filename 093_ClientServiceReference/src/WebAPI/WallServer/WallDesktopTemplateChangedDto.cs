using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class WallDesktopTemplateChangedDto 
    {
        [JsonProperty("wallTemplate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TemplateDto WallTemplate { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static WallDesktopTemplateChangedDto FromJson(string data) {
            return JsonConvert.DeserializeObject<WallDesktopTemplateChangedDto>(data);
        }
    }
}
