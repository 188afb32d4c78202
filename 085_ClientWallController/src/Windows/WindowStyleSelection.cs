using System.Windows;
using Client.Mvvm;

namespace Client.WallController.Windows
{
    /// <summary>
    /// An available window style that can be selected
    /// </summary>
    public class WindowStyleSelection : ViewModelBase
    {
        public WindowStyleSelection(string displayName, WindowStyle windowStyle)
        {
            DisplayName = displayName;
            WindowStyle = windowStyle;
        }

        /// <summary>
        /// Gets the window style
        /// </summary>
        public WindowStyle WindowStyle { get; private set; }

        /// <summary>
        /// Gets the display name of the window style
        /// </summary>
        public string DisplayName { get; private set; }
    }
}
