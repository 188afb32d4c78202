using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Client.Shell.ConnectionTab.ViewModels;

namespace Client.Shell.ConnectionTab.Views
{
    [Export(typeof(ConnectionWindow))]
    public partial class ConnectionWindow
    {
        public ConnectionWindow()
        {
            this.InitializeComponent();
            AddServerPopup.CustomPopupPlacementCallback = PlacePopup;
        }

        public CustomPopupPlacement[] PlacePopup(Size popupSize, Size targetSize, Point offset)
        {
            // Default popup placement is to the bottom left of button.  This is not wanted.
            // We override the behaviour to use the top left position.
            var openToTop = new CustomPopupPlacement(
                new Point(-popupSize.Width, -popupSize.Height),
                PopupPrimaryAxis.Vertical);

            var openToLeft = new CustomPopupPlacement(
                new Point(-popupSize.Width, -popupSize.Height), PopupPrimaryAxis.Horizontal);

            return new[] {openToTop, openToLeft};
        }
    }
}
