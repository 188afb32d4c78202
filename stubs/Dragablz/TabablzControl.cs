// Stand-in for the Dragablz package (not served here): the tear-off tab control as a plain tab
// control; adding to its source adds the tab to its items.
using System.Windows.Controls;

namespace Dragablz
{
    public class TabablzControl : TabControl
    {
        public void AddToSource(object item)
        {
            this.Items.Add(item);
        }
    }
}
