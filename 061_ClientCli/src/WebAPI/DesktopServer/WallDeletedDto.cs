namespace Client.Cli.WebAPI.DesktopServer
{
#pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class WallDeletedDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid WallId { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static WallDeletedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallDeletedDto>(data);
        }

    }

#pragma warning restore 1591

}
