namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WallUpdatedDto
    {
        [Newtonsoft.Json.JsonProperty("updatedWall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallDto UpdatedWall { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static WallUpdatedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<WallUpdatedDto>(data);
        }
    }
}
