// The desktop server's combined SignalR callback DTOs, as its generated client sees them.
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.DataTransferObjects.SignalR
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class CombinedCallbackDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("alarmRaisedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AlarmRaisedDto AlarmRaisedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("displayControlMemoryOptionsChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlMemoryOptionsChangedDto DisplayControlMemoryOptionsChangedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("displayControlPowerStatesChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlPowerStatesChangedDto DisplayControlPowerStatesChangedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("displayControlPowerLevelsChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlPowerLevelsChangedDto DisplayControlPowerLevelsChangedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("displayControlBrightnessChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlBrightnessChangedDto DisplayControlBrightnessChangedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("displayControlContrastChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlContrastChangedDto DisplayControlContrastChangedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("screenChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ScreenChangedDto ScreenChangedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("serverTopologyChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ServerTopologyChangedDto ServerTopologyChangedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallAddedDto WallAddedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallDeletedDto WallDeletedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("wallUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallUpdatedDto WallUpdatedDto { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static CombinedCallbackDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CombinedCallbackDto>(data);
        }

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class CombinedInternalCallbackDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("configReloadRequiredDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ConfigReloadRequiredDto ConfigReloadRequiredDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalSourceDefinitionAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalSourceDefinitionAddedDto GlobalSourceDefinitionAddedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalSourceDefinitionUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalSourceDefinitionUpdatedDto GlobalSourceDefinitionUpdatedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalSourceDefinitionDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalSourceDefinitionDeletedDto GlobalSourceDefinitionDeletedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("templateAddedByAnotherWallDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateAddedByAnotherWallDto TemplateAddedByAnotherWallDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("templateUpdatedByAnotherWallDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateUpdatedByAnotherWallDto TemplateUpdatedByAnotherWallDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("templateDeletedByAnotherWallDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDeletedByAnotherWallDto TemplateDeletedByAnotherWallDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalBannerDefinitionAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalBannerDefinitionAddedDto GlobalBannerDefinitionAddedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalBannerDefinitionUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalBannerDefinitionUpdatedDto GlobalBannerDefinitionUpdatedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalBannerDefinitionDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalBannerDefinitionDeletedDto GlobalBannerDefinitionDeletedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalFavouriteDefinitionAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalFavouriteDefinitionAddedDto GlobalFavouriteDefinitionAddedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalFavouriteDefinitionDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalFavouriteDefinitionDeletedDto GlobalFavouriteDefinitionDeletedDto { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static CombinedInternalCallbackDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CombinedInternalCallbackDto>(data);
        }

    }

    #pragma warning restore 1591
}
