namespace Client.Cli.WebAPI.DesktopServer
{
#pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class UpdateWallRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("showInWebUi", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ShowInWebUi { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("autoStart", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AutoStart { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("collaborationPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CollaborationPort { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("desktopRelativeBounds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto DesktopRelativeBounds { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("displayGroupId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> DisplayGroupId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallColorName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallColorName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallIconName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallIconName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WallName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallPort", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int WallPort { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("displayControlSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlSettingsDto DisplayControlSettings { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("layoutSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

#pragma warning restore 1591

}
