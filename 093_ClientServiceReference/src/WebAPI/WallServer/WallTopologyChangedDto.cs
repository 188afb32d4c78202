using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class WallTopologyChangedDto 
    {
        [JsonProperty("wallTopology", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public WallTopologyDto WallTopology { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static WallTopologyChangedDto FromJson(string data) {
            return JsonConvert.DeserializeObject<WallTopologyChangedDto>(data);
        }
    }
}
