/*
 * Keeps double-clicks on a Button from reaching ordinary handlers by marking the tunneling
 * PreviewMouseDoubleClick as handled. Handlers that skip handled events then never see the
 * double-click.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Client.Resources.Behaviors
{
    public class DisableDoubleClickBehavior : Behavior<Button>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewMouseDoubleClick += AssociatedObjectOnPreviewMouseDoubleClick;
        }

        private void AssociatedObjectOnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            mouseButtonEventArgs.Handled = true;
        }

        protected override void OnDetaching()
        {
            // Unsubscribes before the base detach runs, while AssociatedObject is still set.
            AssociatedObject.PreviewMouseDoubleClick -= AssociatedObjectOnPreviewMouseDoubleClick;

            base.OnDetaching();
        }
    }
}
