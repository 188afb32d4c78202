namespace Client.Cli.WebAPI.DesktopServer
{
#pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ConfigReloadRequiredDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("forceTopologyChange", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ForceTopologyChange { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ConfigReloadRequiredDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ConfigReloadRequiredDto>(data);
        }

    }

#pragma warning restore 1591

}
