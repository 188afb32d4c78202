/*
 * Names a display group by Guid and gives its rectangle relative to the desktop.
 */
using DesktopServer.WebAPI.Interface.Models.Primitives;
using System;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class DisplayGroupDto
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public RectangleDto RelativeDesktopLocation { get; set; }
	}
}
