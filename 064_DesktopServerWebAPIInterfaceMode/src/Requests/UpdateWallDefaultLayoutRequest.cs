/*
 * Sets a wall's startup layout choice, carrying both a last layout Guid and a specified layout
 * Guid.
 */
using Shared.Data.Enums;
using System;

namespace DesktopServer.WebAPI.Interface.Models.Requests
{
	public class UpdateWallDefaultLayoutRequest
	{
		public LayoutOnStartup OpenLayoutOnStartup { get; set; }
		public Guid LastLayoutId { get; set; }
		public Guid SpecifiedLayoutId { get; set; }
	}
}
