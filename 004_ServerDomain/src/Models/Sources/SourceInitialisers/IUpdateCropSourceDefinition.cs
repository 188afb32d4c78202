/*
 * Carries a crop rectangle and original source size for an existing definition, which is
 * identified by its id.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
	using System;
	using System.Drawing;

	public interface IUpdateCropSourceDefinition
	{
		Guid SourceDefinitionId { get; }
		Rectangle CropRectangle { get; }
		Size OriginalSourceSize { get; }
	}
}
