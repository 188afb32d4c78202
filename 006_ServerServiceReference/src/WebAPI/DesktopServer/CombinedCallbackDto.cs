namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CombinedCallbackDto
    {
        [Newtonsoft.Json.JsonProperty("alarmRaisedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AlarmRaisedDto AlarmRaisedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("displayControlMemoryOptionsChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlMemoryOptionsChangedDto DisplayControlMemoryOptionsChangedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("displayControlPowerStatesChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlPowerStatesChangedDto DisplayControlPowerStatesChangedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("displayControlPowerLevelsChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlPowerLevelsChangedDto DisplayControlPowerLevelsChangedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("displayControlBrightnessChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlBrightnessChangedDto DisplayControlBrightnessChangedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("displayControlContrastChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DisplayControlContrastChangedDto DisplayControlContrastChangedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("screenChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ScreenChangedDto ScreenChangedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("serverTopologyChangedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ServerTopologyChangedDto ServerTopologyChangedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("wallAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallAddedDto WallAddedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("wallDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WallDeletedDto WallDeletedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("wallUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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
}
