/*
 * Code-behind for the banner region view: when the scaled adorner grid changes size, it has the
 * view model's canvas scale helper recompute scale factors from that grid.
 */
using System.Windows;
using System.Windows.Controls;
using Client.Controls.Canvas;

namespace Client.Shell.Views.Asset
{
    public partial class BannerRegionView : UserControl
    {
        public BannerRegionView()
        {
            InitializeComponent();
        }

        private void ScaledAdornerGrid_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Does nothing if the sender is not a Grid or the view model is not yet bound.
            if (!(sender is Grid grid))
            {
                return;
            }

            if (DataContext is BannerRegionViewModel viewModel)
            {
                viewModel.CanvasScaleHelper.SetupScaleFactors(grid);
            }
        }
    }
}
