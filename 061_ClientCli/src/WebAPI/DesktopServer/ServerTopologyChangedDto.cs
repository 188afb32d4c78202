namespace Client.Cli.WebAPI.DesktopServer {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ServerTopologyChangedDto {
        [Newtonsoft.Json.JsonPropertyAttribute("serverTopology", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ServerTopologyDto ServerTopology { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ServerTopologyChangedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ServerTopologyChangedDto>(data);
        }
    
    }
    
    #pragma warning restore 1591
    
}
