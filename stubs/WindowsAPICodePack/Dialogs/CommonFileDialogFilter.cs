// Stand-in for the Windows API Code Pack (not served here): one file type filter of a file dialog.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    using System.Linq;

    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            this.DisplayName = displayName;
            this.Extensions = extensionList.Split(',', ';')
                .Select(e => e.Trim().TrimStart('*').TrimStart('.'))
                .Where(e => e.Length > 0)
                .ToArray();
        }

        private string DisplayName { get; }

        private string[] Extensions { get; }

        // The Windows Forms form of the filter: "Name (*.a;*.b)|*.a;*.b".
        internal string ToFormsFilter()
        {
            var patterns = string.Join(";", this.Extensions.Select(e => "*." + e));
            return $"{this.DisplayName} ({patterns})|{patterns}";
        }
    }
}
