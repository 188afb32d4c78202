/*
 * Code-behind that turns the mouse wheel into horizontal scrolling and makes Return move focus
 * from a text box to the next control.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Client.Cropping.Views
{
	/// <summary>
	/// Interaction logic for SplittingTopToolbarView.xaml
	/// </summary>
	public partial class SplittingTopToolbarView : UserControl
	{
		public SplittingTopToolbarView()
		{
			InitializeComponent();
		}

		private void UIElement_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			if (!(sender is ScrollViewer sv))
			{
				return;
			}

			// A positive delta scrolls one line left and any other delta scrolls right. Marking
			// the event handled stops the default vertical scroll.
			if (e.Delta > 0)
			{
				sv.LineLeft();
			}
			else
			{
				sv.LineRight();
			}
			e.Handled = true;
		}

		void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				if (!(sender is TextBox tb))
				{
					return;
				}

				tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}
		}

	}
}
