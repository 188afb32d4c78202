/*
 * Wraps per-wall power level entries in one list, so a single message covers many walls.
 */
using System.Collections.Generic;

namespace DesktopServer.WebAPI.Interface.Models.SignalR
{
	public class DisplayControlPowerLevelsChangedDto
	{
		public List<DisplayControlPowerLevelDto> DisplayControlPowerLevels { get; set; }
	}
}
