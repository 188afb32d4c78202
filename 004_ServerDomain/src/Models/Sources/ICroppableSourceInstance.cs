/*
 * Exposes the crop rectangle of a source instance, read-only here.
 */
namespace Server.Domain.Models.Sources
{
	using System.Drawing;

	public interface ICroppableSourceInstance
	{
		Rectangle Crop { get; }
	}
}
