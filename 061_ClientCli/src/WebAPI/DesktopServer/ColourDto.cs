namespace Client.Cli.WebAPI.DesktopServer {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ColourDto {
        [Newtonsoft.Json.JsonPropertyAttribute("a", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int A { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("r", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int R { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("g", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int G { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("b", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int B { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ColourDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ColourDto>(data);
        }
    
    }
    
    #pragma warning restore 1591
    
}
