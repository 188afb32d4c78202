// Stand-in for the Xceed.Wpf.Toolkit package (not served here): the whole-number box as a plain
// text box whose Value is the number typed in it, or null when it holds none.
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class IntegerUpDown : TextBox
    {
        public int? Value
        {
            get { return int.TryParse(this.Text, out var value) ? value : (int?)null; }
            set { this.Text = value?.ToString(); }
        }
    }
}
