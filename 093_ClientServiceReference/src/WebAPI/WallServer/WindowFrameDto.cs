using Client.Domain.Enums;
using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class WindowFrameDto 
    {
        [JsonProperty("colourFrameStyle", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ColourFrameStyle ColourFrameStyle { get; set; }
    
        [JsonProperty("userDefinedColour", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ColourDto UserDefinedColour { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static WindowFrameDto FromJson(string data) {
            return JsonConvert.DeserializeObject<WindowFrameDto>(data);
        }
    }
}
