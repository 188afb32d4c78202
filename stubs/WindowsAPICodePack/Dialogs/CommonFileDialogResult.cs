// Stand-in for the Windows API Code Pack (not served here): the answer of a file dialog.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        Ok = 1,
        Cancel = 2
    }
}
