using System.Collections.Generic;

namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayControlMemoryOptionsChangedDto
    {
        [Newtonsoft.Json.JsonProperty("displayMemoryOptions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayMemorySlotsDto> DisplayMemoryOptions { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DisplayControlMemoryOptionsChangedDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DisplayControlMemoryOptionsChangedDto>(data);
        }
    }
}
