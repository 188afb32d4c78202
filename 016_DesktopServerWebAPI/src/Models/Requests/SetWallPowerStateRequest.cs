/*
 * Body for SetWallPowerState, carrying the PowerState enum value passed to the service.
 */
using Shared.Data.Enums;

namespace DesktopServer.WebAPI.Models.Requests
{
    public class SetWallPowerStateRequest
    {
        public PowerState PowerState { get; set; }
    }
}
