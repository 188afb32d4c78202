/*
 * Chooses which layout opens at startup, with a Guid naming a specific layout.
 */
using Shared.Data.Enums;
using System;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class LayoutSettingsDto
	{
		public LayoutOnStartup OpenLayoutOnStartup { get; set; }
		public Guid SpecifiedLayoutId { get; set; }
	}
}
