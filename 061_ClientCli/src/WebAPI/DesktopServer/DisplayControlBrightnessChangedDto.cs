namespace Client.Cli.WebAPI.DesktopServer
{
#pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class DisplayControlBrightnessChangedDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("displayControlBrightnessLevels", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayControlBrightnessDto> DisplayControlBrightnessLevels { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DisplayControlBrightnessChangedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlBrightnessChangedDto>(data);
        }

    }

#pragma warning restore 1591

}
