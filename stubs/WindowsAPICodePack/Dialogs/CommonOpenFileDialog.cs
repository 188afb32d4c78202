// Stand-in for the Windows API Code Pack (not served here): the shell open dialog, which also picks folders.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    using System.Windows.Forms;

    public class CommonOpenFileDialog : CommonFileDialog
    {
        public bool IsFolderPicker { get; set; }

        protected override string Show()
        {
            if (!this.IsFolderPicker)
            {
                return this.ShowFileDialog(new OpenFileDialog { CheckFileExists = true });
            }

            using (var dialog = new FolderBrowserDialog { Description = this.Title, SelectedPath = this.InitialDirectory })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }
    }
}
