namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AutoCreateWallsFromDisplayGroupsRequest
    {
        /// <summary>
        /// If set to true then automatically startup any walls that were created
        /// </summary>
        [Newtonsoft.Json.JsonProperty("startWallsAfterCreation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool StartWallsAfterCreation { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static AutoCreateWallsFromDisplayGroupsRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AutoCreateWallsFromDisplayGroupsRequest>(data);
        }
    }
}
