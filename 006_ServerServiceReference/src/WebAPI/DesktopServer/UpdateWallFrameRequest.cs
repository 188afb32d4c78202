namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UpdateWallFrameRequest
    {
        /// <summary>
        /// Thickness in pixels of each frame
        /// </summary>
        [Newtonsoft.Json.JsonProperty("thickness", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Thickness { get; set; }

        /// <summary>
        /// Whether or not frames should be shown around desktop tiles
        /// </summary>
        [Newtonsoft.Json.JsonProperty("framesEnabled", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool FramesEnabled { get; set; }

        /// <summary>
        /// Frame color that will be applied to every desktop tile
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wallFrameColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ColourDto WallFrameColour { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateWallFrameRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWallFrameRequest>(data);
        }
    }
}
