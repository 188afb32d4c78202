/*
 * Wraps per-wall display memory slot entries in one list for a single message.
 */
using System.Collections.Generic;

namespace DesktopServer.WebAPI.Interface.Models.SignalR
{
	public class DisplayControlMemoryOptionsChangedDto
	{
		public List<DisplayMemorySlotsDto> DisplayMemoryOptions { get; set; }
	}
}
