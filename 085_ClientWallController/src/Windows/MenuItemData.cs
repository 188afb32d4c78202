/*
 * Describes one menu entry with header text and a command. It starts enabled, with no separator
 * above unless SeparatorAbove is set.
 */
using System.Windows.Input;

namespace Client.WallController.Windows
{
    public class MenuItemData
    {
        public MenuItemData()
        {
            IsEnabled = true;
            SeparatorAbove = false;
        }

        public string Header { get; set; }

        public ICommand Command { get; set; }

        public bool IsEnabled { get; set; }

        public bool SeparatorAbove { get; set; }
    }
}
