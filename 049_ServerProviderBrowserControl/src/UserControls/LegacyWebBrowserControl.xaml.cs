using System;
using System.Windows.Controls;
using Server.Domain.Enums;
using Server.Provider.BrowserControl.Interfaces;

namespace Server.Provider.BrowserControl.UserControls
{
    /// <summary>
    /// Interaction logic for LegacyWebBrowserControl.xaml
    /// </summary>
    public partial class LegacyWebBrowserControl : NordeviaBrowserControl
    {
        public LegacyWebBrowserControl()
        {
            InitializeComponent();
        }

        public override BrowserControlType Type => BrowserControlType.Legacy;

        public override string Address
        {
            get => Browser.Url?.AbsoluteUri;
            set => Browser.Navigate(new Uri(value));
        }

        protected override void RefreshBrowser()
        {
            Browser.Refresh();
        }

        public override void SetVerticalPixelOffset(int verticalPixelOffset)
        {
            // The legacy browser does not support setting an offset
        }


        public override void SetZoomPercentage(int zoomPercentage)
        {
            // The legacy browser does not support setting zoom percentage
        }

        public override int GetZoomPercentage()
        {
            return 100;
        }

        public override void SetHorizontalPixelOffset(int horizontalPixelOffset)
        {
            // The legacy browser does not support setting an offset
        }

        public override void Dispose()
        {
            Browser.Dispose();

            base.Dispose();
        }
    }
}
