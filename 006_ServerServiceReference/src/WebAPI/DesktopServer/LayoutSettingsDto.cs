using System;

namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;
    using LayoutOnStartup = global::Shared.Data.Enums.LayoutOnStartup;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LayoutSettingsDto
    {
        [Newtonsoft.Json.JsonProperty("openLayoutOnStartup", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutOnStartup OpenLayoutOnStartup { get; set; }

        [Newtonsoft.Json.JsonProperty("specifiedLayoutId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SpecifiedLayoutId { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static LayoutSettingsDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LayoutSettingsDto>(data);
        }
    }
}
