/*
 * Adds application fields to a source initialiser: file path, arguments, window title and icon,
 * all held as strings.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
	public interface IApplicationSourceInitialiser : ISourceInitialiser
	{
		string CommandLineArguments { get; set; }
		string WindowFileIconBase64 { get; set; }
		string FilePath { get; set; }
		string WindowTitle { get; set; }
	}
}
