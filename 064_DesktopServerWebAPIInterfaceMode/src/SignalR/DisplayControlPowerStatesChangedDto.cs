/*
 * Wraps per-wall power state entries in one list, so a single message covers many walls.
 */
using System.Collections.Generic;

namespace DesktopServer.WebAPI.Interface.Models.SignalR
{
	public class DisplayControlPowerStatesChangedDto
	{
		public List<DisplayControlPowerStateDto> DisplayControlPowerStates { get; set; }
	}
}
