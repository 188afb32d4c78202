// Stand-in for the Windows API Code Pack (not served here): the shell save dialog.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    using System.Windows.Forms;

    public class CommonSaveFileDialog : CommonFileDialog
    {
        public CommonSaveFileDialog(string title)
            : base(title)
        {
        }

        protected override string Show()
        {
            return this.ShowFileDialog(new SaveFileDialog());
        }
    }
}
