/*
 * Resets a Border's background to the application-wide ControlBackgroundBrush each time the Border
 * becomes visible; hiding it changes nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Client.Resources.Styles.ControlBases
{
    public class ComboBoxTemplateBackgroundBehavior : Behavior<Border>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.IsVisibleChanged += this.AssociatedObject_IsVisibleChanged;
        }

        private void AssociatedObject_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                // The brush is read from Application.Current.Resources on every show, so a
                // replaced resource is picked up the next time.
                this.AssociatedObject.Background = (Brush)Application.Current.Resources["ControlBackgroundBrush"];
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Pairs with the subscription in OnAttached, so a detached behavior no longer rewrites
            // the Border's background.
            this.AssociatedObject.IsVisibleChanged -= this.AssociatedObject_IsVisibleChanged;
        }
    }
}
