/*
 * Code-behind that connects this view's Zoombox to the zoom controls of its IDesktopRepViewModel.
 * When the data context changes, the new view model receives the Zoombox. Later size changes refit
 * it only while the view model reports the default view, and every view change is forwarded to the
 * view model. In the designer the Zoombox is simply fitted to its bounds, and the other handlers
 * return early.
 */
using System.Windows;
using System.Windows.Controls;
using Client.WallManagement.ViewModels;
using Xceed.Wpf.Toolkit.Zoombox;

namespace Client.WallManagement.Views
{
    public partial class DesktopRepView : UserControl
    {
        public DesktopRepView()
        {
            InitializeComponent();
        }

        private void DesktopRepView_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                Zoombox.FitToBounds();
            }
            else if (e.NewValue is IDesktopRepViewModel viewModel)
            {
                // A new data context of any other type, including null, is ignored.
                viewModel.ZoomScalingControlsViewModel.SetZoomboxActions(Zoombox);
            }
        }

        private void Zoombox_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            if (this.DataContext is IDesktopRepViewModel viewModel)
            {
                // Refits only while IsDefaultView is true; otherwise a resize leaves the current
                // zoom and position unchanged.
                if (viewModel.ZoomScalingControlsViewModel.IsDefaultView)
                {
                    viewModel.ZoomScalingControlsViewModel.FitToBounds(Zoombox);
                }
            }
        }

        private void Zoombox_OnCurrentViewChanged(object sender, ZoomboxViewChangedEventArgs e)
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            if (this.DataContext is IDesktopRepViewModel viewModel)
            {
                viewModel.ZoomScalingControlsViewModel.UpdateView(Zoombox);
            }
        }
    }
}
