namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ConfigReloadRequiredDto
    {
        [Newtonsoft.Json.JsonProperty("forceTopologyChange", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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
}
