namespace Client.Cli.WebAPI.DesktopServer
{
#pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class FreePortsDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("wallPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int WallPort { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("collaborationPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CollaborationPort { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static FreePortsDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FreePortsDto>(data);
        }

    }

#pragma warning restore 1591

}
