/*
 * Adds the host address and password used to initialise a VNC source.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
	public interface IVncSourceInitialiser : ISourceInitialiser
	{
		string HostAddress { get; set; }
		string Password { get; set; }
	}
}
