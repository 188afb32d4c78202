using System;
using System.Collections.Generic;
using Shared.Data.Enums;

namespace Server.Service.WallController.Interface.Models
{
    public class DisplayControlPowerLevelDto
    {
        public Guid WallId { get; set; }

        public List<DisplayControlPowerLevelInfoDto> CurrentAndSupportedPowerLevels { get; set; }

        public PowerLevel CurrentPowerLevel { get; set; }
    }
}
