/*
 * Holds two switches: power displays on at startup and off at shutdown.
 */
namespace DesktopServer.WebAPI.Interface.Models
{
	public class DisplayControlSettingsDto
	{
		public bool PowerOnAtStartup { get; set; }
		public bool PowerOffAtShutdown { get; set; }
	}
}
