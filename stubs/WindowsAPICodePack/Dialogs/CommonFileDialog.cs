// Stand-in for the Windows API Code Pack (not served here): the common part of the shell file dialogs,
// handed on to the Windows Forms dialogs.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Forms;

    public abstract class CommonFileDialog : IDisposable
    {
        protected CommonFileDialog()
        {
        }

        protected CommonFileDialog(string title)
        {
            this.Title = title;
        }

        public string Title { get; set; }

        public string InitialDirectory { get; set; }

        public string DefaultFileName { get; set; }

        public string DefaultExtension { get; set; }

        public bool EnsurePathExists { get; set; }

        public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            var fileName = this.Show();
            if (fileName == null)
            {
                return CommonFileDialogResult.Cancel;
            }

            this.FileName = fileName;
            return CommonFileDialogResult.Ok;
        }

        public void Dispose()
        {
        }

        // Shows the dialog; the chosen path, or null when the user cancels.
        protected abstract string Show();

        protected string ShowFileDialog(FileDialog dialog)
        {
            using (dialog)
            {
                dialog.Title = this.Title;
                dialog.InitialDirectory = this.InitialDirectory;
                dialog.FileName = this.DefaultFileName;
                dialog.DefaultExt = this.DefaultExtension;
                dialog.CheckPathExists = this.EnsurePathExists;
                dialog.Filter = string.Join("|", this.Filters.Select(f => f.ToFormsFilter()));
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
