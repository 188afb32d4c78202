/*
 * Extends the application initialiser with the file's icon as a System.Drawing.Icon.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
	using System.Drawing;

	public interface IApplicationSourceInitialiserWithIcon : IApplicationSourceInitialiser, ISourceInitialiser
	{
		Icon FileIcon { get; set; }
	}
}
