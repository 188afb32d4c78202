/*
 * Defines a VNC source by its host address, port and password.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	public interface IVncSourceDefinition : ISourceDefinition
	{
		string HostAddress { get; set; }
		ushort Port { get; set; }
		string Password { get; set; }
	}
}
