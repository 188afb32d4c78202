namespace Client.Cli.WebAPI.DesktopServer {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class AutoCreateWallsFromDisplayGroupsRequest {
        [Newtonsoft.Json.JsonPropertyAttribute("startWallsAfterCreation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool StartWallsAfterCreation { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AutoCreateWallsFromDisplayGroupsRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AutoCreateWallsFromDisplayGroupsRequest>(data);
        }
    
    }
    
    #pragma warning restore 1591
    
}
