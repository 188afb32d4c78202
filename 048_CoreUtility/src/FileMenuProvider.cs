using System.Windows.Forms;

namespace Core.Utility
{
	/// <summary>
	/// Asks the user for a folder or a file through the standard Windows dialogs.
	/// </summary>
	public class FileMenuProvider : IFileMenuProvider
	{
		public Maybe<string> BrowseForFolder(string description, bool allowUserToAddFolder = true, string defaultLocation = "")
		{
			using (var dialog = new FolderBrowserDialog { Description = description, ShowNewFolderButton = allowUserToAddFolder, SelectedPath = defaultLocation })
			{
				return dialog.ShowDialog() == DialogResult.OK ? new Maybe<string>(dialog.SelectedPath) : new Maybe<string>();
			}
		}

		public Maybe<string> ShowOpenFile(string defaultLocation, string defaultFileName, string filter, string defaultFileExtension, bool multiSelect = false)
		{
			var dialog = new Microsoft.Win32.OpenFileDialog
			{
				InitialDirectory = defaultLocation,
				FileName = defaultFileName,
				Filter = filter,
				DefaultExt = defaultFileExtension,
				Multiselect = multiSelect
			};
			return dialog.ShowDialog() == true ? new Maybe<string>(dialog.FileName) : new Maybe<string>();
		}

		public Maybe<string> ShowSaveAsFile(string defaultLocation, string defaultFileName, string filter, string defaultFileExtension)
		{
			var dialog = new Microsoft.Win32.SaveFileDialog
			{
				InitialDirectory = defaultLocation,
				FileName = defaultFileName,
				Filter = filter,
				DefaultExt = defaultFileExtension
			};
			return dialog.ShowDialog() == true ? new Maybe<string>(dialog.FileName) : new Maybe<string>();
		}
	}
}
