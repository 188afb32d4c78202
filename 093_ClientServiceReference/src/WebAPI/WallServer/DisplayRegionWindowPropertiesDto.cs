using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class DisplayRegionWindowPropertiesDto 
    {
        [JsonProperty("isAspectRatioLinked", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsAspectRatioLinked { get; set; }
    
        [JsonProperty("isDimensionsLinked", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsDimensionsLinked { get; set; }
    
        [JsonProperty("dimensionsLinkedToAspectRatio", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double DimensionsLinkedToAspectRatio { get; set; }
    
        [JsonProperty("commandLineWindowNumber", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int CommandLineWindowNumber { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static DisplayRegionWindowPropertiesDto FromJson(string data) {
            return JsonConvert.DeserializeObject<DisplayRegionWindowPropertiesDto>(data);
        }
    }
}
