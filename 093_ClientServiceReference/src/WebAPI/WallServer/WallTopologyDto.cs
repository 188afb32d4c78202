using System.Collections.Generic;
using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class WallTopologyDto 
    {
        [JsonProperty("wallBounds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SizeDto WallBounds { get; set; }
    
        [JsonProperty("screenRectangles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<RectangleDto> ScreenRectangles { get; set; }
    
        [JsonProperty("displayControlSupported", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool DisplayControlSupported { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static WallTopologyDto FromJson(string data) {
            return JsonConvert.DeserializeObject<WallTopologyDto>(data);
        }
    }
}
