/*
 * Carries the requested power state; no validation attribute is applied to it.
 */
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class SetPowerStateRequest
    {
        public PowerState PowerState { get; set; }
    }
}
