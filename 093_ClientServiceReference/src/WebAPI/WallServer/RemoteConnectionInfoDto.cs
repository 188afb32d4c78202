using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class RemoteConnectionInfoDto 
    {
        [JsonProperty("remoteConnectionAddress", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RemoteConnectionAddress { get; set; }
    
        [JsonProperty("remoteConnectionPort", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int RemoteConnectionPort { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static RemoteConnectionInfoDto FromJson(string data) {
            return JsonConvert.DeserializeObject<RemoteConnectionInfoDto>(data);
        }
    }
}
