// The wall's display power state as the wall server's generated client sees it.
using Shared.Data.Enums;

namespace Client.ServiceReference.WebAPI.WallServer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DisplayControlPowerStateDto
    {
        [Newtonsoft.Json.JsonProperty("wallId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid WallId { get; set; }

        [Newtonsoft.Json.JsonProperty("supportedPowerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerStateSupported SupportedPowerState { get; set; }

        [Newtonsoft.Json.JsonProperty("currentPowerState", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PowerState CurrentPowerState { get; set; }

        [Newtonsoft.Json.JsonProperty("isTransition", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsTransition { get; set; }
    }
}
