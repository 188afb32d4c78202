using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class TagDto 
    {
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static TagDto FromJson(string data) {
            return JsonConvert.DeserializeObject<TagDto>(data);
        }
    }
}
