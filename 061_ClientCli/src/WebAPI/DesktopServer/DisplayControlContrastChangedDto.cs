namespace Client.Cli.WebAPI.DesktopServer
{
#pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class DisplayControlContrastChangedDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("displayControlContrastLevels", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayControlContrastDto> DisplayControlContrastLevels { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DisplayControlContrastChangedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlContrastChangedDto>(data);
        }

    }

#pragma warning restore 1591

}
