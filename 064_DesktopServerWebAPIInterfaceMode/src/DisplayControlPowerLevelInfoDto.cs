/*
 * Pairs an int of supported power-level flags with a current PowerLevel.
 */
using Shared.Data.Enums;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class DisplayControlPowerLevelInfoDto
	{
		public int SupportedPowerLevelFlags { get; set; }
		public PowerLevel CurrentPowerLevel { get; set; }
	}
}
