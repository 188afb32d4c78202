/*
 * Describes a legacy captured window by its ids, executable and file paths, title, desktop name,
 * icon and an unscaled area. Only PwIdStr, SwIdStr and PreloadId can be set through this
 * interface.
 */
namespace Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces
{
	using System.Windows;

	public interface IQuantSourceWindowLegacy
	{
		string PwIdStr { get; set; }
		int ScDId { get; }
		int ScId { get; }
		int PreloadId { get; set; }
		string FullExePath { get; }
		string FullFilePath { get; }
		string Title { get; }
		Rect AreaUnscaled_rDuVmm { get; }
		string PrettyName { get; }
		string DesktopName { get; }
		string IconBase64 { get; }
		string SwIdStr { get; set; }
	}
}
