/*
 * Extends legacy source info with a captured window and that window's icon as a Base64 string.
 */
namespace Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces
{
	public interface IQuantSourceInfoLegacy : ISourceInfoLegacy
	{
		IQuantSourceWindowLegacy SourceWindow { get; set; }
		string WindowIconBase64 { get; set; }
	}
}
