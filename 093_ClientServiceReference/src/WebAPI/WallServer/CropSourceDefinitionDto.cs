using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class CropSourceDefinitionDto 
    {
        [JsonProperty("cropRectangle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RectangleDto CropRectangle { get; set; }
    
        [JsonProperty("originalSourceSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SizeDto OriginalSourceSize { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static CropSourceDefinitionDto FromJson(string data) {
            return JsonConvert.DeserializeObject<CropSourceDefinitionDto>(data);
        }
    }
}
