/*
 * Defines an application source by its executable file, command-line arguments, window title and
 * icon, with a flag for whether it is open.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	using SystemInterface.IO;

	public interface IApplicationSourceDefinition : ISourceDefinition
	{
		string ApplicationIconBase64 { get; set; }
		string CommandLineArguments { get; set; }
		IFileInfo Filepath { get; set; }
		bool IsOpen { get; set; }
		string WindowTitle { get; set; }
	}
}
