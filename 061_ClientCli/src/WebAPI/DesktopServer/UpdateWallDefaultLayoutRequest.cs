namespace Client.Cli.WebAPI.DesktopServer
{
#pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class UpdateWallDefaultLayoutRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("openLayoutOnStartup", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutOnStartup OpenLayoutOnStartup { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("lastLayoutId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid LastLayoutId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("specifiedLayoutId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SpecifiedLayoutId { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateWallDefaultLayoutRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWallDefaultLayoutRequest>(data);
        }

    }

#pragma warning restore 1591

}
