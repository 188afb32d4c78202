namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ScreenChangedDto
    {
        [Newtonsoft.Json.JsonProperty("screen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ScreenDto Screen { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ScreenChangedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ScreenChangedDto>(data);
        }
    }
}
