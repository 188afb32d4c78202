/*
 * Describes a child source that shows a cropped rectangle of another source, alongside the
 * original source size.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	using System.Drawing;

	public interface ICroppedSourceDefinition : IChildSourceDefinition, ISourceDefinition
	{
		Rectangle Crop { get; set; }
		Size OriginalSourceSize { get; set; }
	}
}
