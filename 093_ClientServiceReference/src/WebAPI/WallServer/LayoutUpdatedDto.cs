using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class LayoutUpdatedDto 
    {
        [JsonProperty("updatedLayout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LayoutInformationDto UpdatedLayout { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static LayoutUpdatedDto FromJson(string data) {
            return JsonConvert.DeserializeObject<LayoutUpdatedDto>(data);
        }
    }
}
