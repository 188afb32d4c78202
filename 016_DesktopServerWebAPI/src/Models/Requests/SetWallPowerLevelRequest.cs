/*
 * Body for SetWallPowerLevel, carrying the PowerLevel enum value passed to the service.
 */
using Shared.Data.Enums;

namespace DesktopServer.WebAPI.Models.Requests
{
    public class SetWallPowerLevelRequest
    {
        public PowerLevel PowerLevel { get; set; }
    }
}
