using System;

namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UpdateWallRequest
    {
        /// <summary>
        /// Whether or not we should attempt to show this wall inside of the
        /// web interface.  If possible, or if set to false, the wall will be displayed through a Desktop VNC connection rather
        /// than a web connection.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("showInWebUi", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ShowInWebUi { get; set; }

        /// <summary>
        /// Whether or not the wall should attempt to start on logon
        /// </summary>
        [Newtonsoft.Json.JsonProperty("autoStart", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AutoStart { get; set; }

        /// <summary>
        /// Over network port used for collaboration via this wall
        /// </summary>
        [Newtonsoft.Json.JsonProperty("collaborationPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CollaborationPort { get; set; }

        /// <summary>
        /// Portion of the Virtual Desktop covered by this Wall
        /// </summary>
        [Newtonsoft.Json.JsonProperty("desktopRelativeBounds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto DesktopRelativeBounds { get; set; }

        /// <summary>
        /// Display Group associated with this Wall
        /// </summary>
        [Newtonsoft.Json.JsonProperty("displayGroupId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> DisplayGroupId { get; set; }

        /// <summary>
        /// Name of color to use when wall is highlighted in Desktop Control Room configuration screens
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wallColorName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallColorName { get; set; }

        /// <summary>
        /// Name of icon to use when displaying wall in configuration
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wallIconName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallIconName { get; set; }

        /// <summary>
        /// Name of wall.  Must be unique across Wall list for each user
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wallName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallName { get; set; }

        [Newtonsoft.Json.JsonProperty("wallPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int WallPort { get; set; }

        /// <summary>
        /// The settings related to the display group, power on power off on startup and shudown
        ///respectively
        /// </summary>
        [Newtonsoft.Json.JsonProperty("displayControlSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlSettingsDto DisplayControlSettings { get; set; }

        /// <summary>
        /// The chosen layout settings including if and which layout
        /// is opened on startup
        /// </summary>
        [Newtonsoft.Json.JsonProperty("layoutSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LayoutSettingsDto LayoutSettings { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateWallRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWallRequest>(data);
        }
    }
}
