/*
 * Wraps per-wall contrast entries in one list for a single message.
 */
using System.Collections.Generic;

namespace DesktopServer.WebAPI.Interface.Models.SignalR
{
	public class DisplayControlContrastChangedDto
	{
		public List<DisplayControlContrastDto> DisplayControlContrastLevels { get; set; }
	}
}
