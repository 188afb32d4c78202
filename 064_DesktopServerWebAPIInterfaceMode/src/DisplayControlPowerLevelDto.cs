/*
 * Reports a wall's current power level and a list of DisplayControlPowerLevelInfoDto entries. Each
 * entry pairs supported-level flags with a level of its own.
 */
using Shared.Data.Enums;
using System;
using System.Collections.Generic;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class DisplayControlPowerLevelDto
	{
		public Guid WallId { get; set; }

		public List<DisplayControlPowerLevelInfoDto> CurrentAndSupportedPowerLevels { get; set; }

		public PowerLevel CurrentPowerLevel { get; set; }

	}
}
