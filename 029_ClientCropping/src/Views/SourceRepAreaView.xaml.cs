/*
 * Code-behind that links this view's Xceed Zoombox to the zoom-and-scaling view model, which it
 * reaches through an ISourceRepAreaViewModel data context. On load or a data-context change it
 * hands the Zoombox to that view model. On each view change it reports the new view, and on a
 * resize it refits the content only while the default view is shown. In the designer it skips the
 * view model and fits the Zoombox directly.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Client.Cropping.ViewModels;
using Xceed.Wpf.Toolkit.Zoombox;

namespace Client.Cropping.Views
{
	/// <summary>
	/// Interaction logic for SourceRepAreaView.xaml
	/// </summary>
	public partial class SourceRepAreaView : UserControl
	{
		public SourceRepAreaView()
		{
			InitializeComponent();
		}

		private void Zoombox_OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Do not load your vm when in design mode
			if (DesignerProperties.GetIsInDesignMode(this))
			{
				return;
			}

			if (!(DataContext is ISourceRepAreaViewModel vm))
			{
				return;
			}

			// Refitting only in the default view leaves a user's own zoom and pan untouched when
			// the control is resized.
			if (vm.ZoomScalingControlsViewModel.IsDefaultView)
			{
				vm.ZoomScalingControlsViewModel.FitToBounds(Zoombox);
			}
		}

		private void Zoombox_OnCurrentViewChanged(object sender, ZoomboxViewChangedEventArgs e)
		{
			// Do not load your vm when in design mode
			if (DesignerProperties.GetIsInDesignMode(this))
			{
				return;
			}

			if (!(DataContext is ISourceRepAreaViewModel vm))
			{
				return;
			}

			vm.ZoomScalingControlsViewModel.UpdateView(Zoombox);
		}

		private void SourceRepAreaView_OnLoaded(object sender, RoutedEventArgs e)
		{
			if (DesignerProperties.GetIsInDesignMode(this))
			{
				Zoombox.FitToBounds();
				return;
			}

			if (!(DataContext is ISourceRepAreaViewModel vm))
			{
				return;
			}

			vm.ZoomScalingControlsViewModel.SetZoomboxActions(Zoombox);
		}

		private void SourceRepAreaView_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (DesignerProperties.GetIsInDesignMode(this))
			{
				Zoombox.FitToBounds();
				return;
			}

			if (!(DataContext is ISourceRepAreaViewModel vm))
			{
				return;
			}

			vm.ZoomScalingControlsViewModel.SetZoomboxActions(Zoombox);
		}
	}
}
