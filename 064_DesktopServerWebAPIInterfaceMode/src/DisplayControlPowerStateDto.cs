/*
 * Reports a wall's supported and current power state, plus an IsScreenTransition flag.
 */
using Shared.Data.Enums;
using System;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class DisplayControlPowerStateDto
	{
		public Guid WallId { get; set; }

		public PowerStateSupported SupportedPowerState { get; set; }

		public PowerState CurrentPowerState { get; set; }

		public bool IsScreenTransition { get; set; }
	}
}
