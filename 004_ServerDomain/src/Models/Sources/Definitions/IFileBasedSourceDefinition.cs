/*
 * Marks a source definition that is backed by a file path.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	using SystemInterface.IO;

	public interface IFileBasedSourceDefinition : ISourceDefinition
	{
		IFileInfo Filepath { get; set; }
	}
}
