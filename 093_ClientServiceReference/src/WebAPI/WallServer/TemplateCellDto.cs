using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class TemplateCellDto 
    {
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [JsonProperty("row", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Row { get; set; }
    
        [JsonProperty("column", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Column { get; set; }
    
        [JsonProperty("rowSpan", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int RowSpan { get; set; }
    
        [JsonProperty("columnSpan", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int ColumnSpan { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static TemplateCellDto FromJson(string data) {
            return JsonConvert.DeserializeObject<TemplateCellDto>(data);
        }
    }
}
