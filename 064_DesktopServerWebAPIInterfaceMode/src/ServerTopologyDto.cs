/*
 * Gathers the desktop's bounds with lists of display groups, screens and walls, each entry its own
 * DTO.
 */
using DesktopServer.WebAPI.Interface.Models.Primitives;
using System.Collections.Generic;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class ServerTopologyDto
	{
		public RectangleDto DesktopBounds { get; set; }
		public List<DisplayGroupDto> DisplayGroups { get; set; }
		public List<ScreenDto> Screens { get; set; }
		public List<WallDto> Walls { get; set; }
	}
}
