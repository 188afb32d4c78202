namespace Client.Cli.WebAPI.DesktopServer {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class DisplayControlSettingsDto {
        [Newtonsoft.Json.JsonPropertyAttribute("powerOnAtStartup", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool PowerOnAtStartup { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("powerOffAtShutdown", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool PowerOffAtShutdown { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static DisplayControlSettingsDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlSettingsDto>(data);
        }
    
    }
    
    #pragma warning restore 1591
    
}
