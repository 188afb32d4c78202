using System;

namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallDeletedDto
    {
        [Newtonsoft.Json.JsonProperty("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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
}
