/*
 * Gives a source a main URI, a separate on-demand URI and a read-only flag.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	using System;

	public interface IUriBasedSourceDefinition : ISourceDefinition
	{
		Uri Uri { get; set; }
		Uri OnDemandUri { get; set; }
		bool IsReadOnly { get; set; }
	}
}
