/*
 * Carries a captured-window definition for initialising a source.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
	using Definitions;

	public interface IQuantSourceInitialiser : ISourceInitialiser
	{
		IQuantSourceDefinition QuantSourceInfo { get; set; }
	}
}
