/*
 * Adds a site address and an on-demand address to the initialiser.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
	using System;

	public interface ISqxSourceInitialiser : ISourceInitialiser
	{
		Uri SiteAddress { get; set; }
		Uri OnDemandAddress { get; set; }
	}
}
