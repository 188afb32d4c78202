namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ColourDto
    {
        /// <summary>
        /// Alpha value for colour
        /// </summary>
        [Newtonsoft.Json.JsonProperty("a", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int A { get; set; }

        /// <summary>
        /// Red amount for colour
        /// </summary>
        [Newtonsoft.Json.JsonProperty("r", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int R { get; set; }

        /// <summary>
        /// Green amount for colour
        /// </summary>
        [Newtonsoft.Json.JsonProperty("g", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int G { get; set; }

        /// <summary>
        /// Blue amount for colour
        /// </summary>
        [Newtonsoft.Json.JsonProperty("b", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int B { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ColourDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ColourDto>(data);
        }
    }
}
