using Shared.Data.Enums;

namespace Server.Service.WallController.Interface.Models
{
    public class DisplayControlPowerLevelInfoDto
    {
        public int SupportedPowerLevelFlags { get; set; }

        public PowerLevel CurrentPowerLevel { get; set; }
    }
}
