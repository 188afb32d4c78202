/*
 * Holds a host and port pair, the same two values AlarmRaisedAsync takes.
 */
namespace DesktopServer.WebAPI.Interface.Models
{
	public class AlarmRaisedDto
	{
		public string Host { get; set; }
		public ushort Port { get; set; }
	}
}
