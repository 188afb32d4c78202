/*
 * Wraps per-wall brightness entries in one list, so a single message can cover many walls.
 */
using System.Collections.Generic;

namespace DesktopServer.WebAPI.Interface.Models.SignalR
{
	public class DisplayControlBrightnessChangedDto
	{
		public List<DisplayControlBrightnessDto> DisplayControlBrightnessLevels { get; set; }
	}
}
