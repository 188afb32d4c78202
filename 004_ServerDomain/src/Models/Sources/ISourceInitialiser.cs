/*
 * Collects the user-facing fields for a new source. ToSourceDefinition then turns them into a
 * definition for the given wall id.
 */
namespace Server.Domain.Models.Sources
{
	using System;
	using Definitions;
	using Enums;

	public interface ISourceInitialiser
	{
		string ProviderName { get; }
		string Name { get; set; }
		bool IsReadOnly { get; set; }
		MediaLocation SourceMediaLocation { get; set; }
		bool DeleteOnLastWindowClose { get; set; }

		ISourceDefinition ToSourceDefinition(Guid wallId);
	}
}
