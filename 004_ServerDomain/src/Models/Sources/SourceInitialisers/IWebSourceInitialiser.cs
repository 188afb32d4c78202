/*
 * Adds the site address for a web source initialiser.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
	using System;

	public interface IWebSourceInitialiser : ISourceInitialiser
	{
		Uri SiteAddress { get; set; }
	}
}
