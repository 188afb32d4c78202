/*
 * Exposes a captured window as a source definition, with a read-only desktop name, title and
 * Base64 icon.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	public interface IQuantSourceDefinition : ISourceDefinition
	{
		string DesktopName { get; }
		string WindowIconBase64 { get; }
		string WindowTitle { get; }
		IQuantSourceWindow QuantSourceWindow { get; }
	}
}
