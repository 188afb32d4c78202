/*
 * Contract for folder-browse, open-file and save-as dialogs, each returning a Maybe<string>.
 */
using System.Diagnostics.CodeAnalysis;
namespace Core.Utility
{
	public interface IFileMenuProvider
	{
		/// <summary>
		/// By default the folder browser lets the user add folders and starts with an empty default
		/// location, and the open-file dialog selects a single file.
		/// </summary>
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "API name")]
		Maybe<string> BrowseForFolder(string description, bool allowUserToAddFolder = true, string defaultLocation = "");
		Maybe<string> ShowOpenFile(string defaultLocation, string defaultFileName, string filter, string defaultFileExtension, bool multiSelect = false);
		Maybe<string> ShowSaveAsFile(string defaultLocation, string defaultFileName, string filter, string defaultFileExtension);
	}
}
