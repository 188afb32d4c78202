/*
 * Describes a crop of an existing source and builds its definition. Unlike the other initialisers
 * it does not extend ISourceInitialiser, and its ToSourceDefinition also takes the parent
 * definition.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
	using System;
	using System.Drawing;
	using Definitions;

	public interface ICropSourceInitialiser
	{
		string Name { get; set; }
		Guid ParentSourceDefinitionId { get; set; }
		Rectangle CropRectangle { get; set; }
		Size ParentSourceSize { get; set; }

		ISourceDefinition ToSourceDefinition(Guid wallId, ISourceDefinition parent);
	}
}
