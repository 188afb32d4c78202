/*
 * Power level state for one wall: the current level plus a list of current and supported level
 * details.
 */
namespace Client.Domain.Models
{
    using System;
    using System.Collections.Generic;
    using Shared.Data.Enums;

    public class DisplayControlPowerLevel
    {
        public Guid WallId { get; set; }

        public List<DisplayControlPowerLevelInfo> CurrentAndSupportedPowerLevels { get; set; }

        public PowerLevel CurrentPowerLevel { get; set; }
    }
}
