// Stand-in for the MahApps.Metro package (not served here): a plain WPF window that holds the
// flyouts put in it as logical children, so they share its DataContext; it draws no chrome of its own.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        public static readonly DependencyProperty FlyoutsProperty =
            DependencyProperty.Register(nameof(Flyouts), typeof(FlyoutsControl), typeof(MetroWindow), new PropertyMetadata(null, OnFlyoutsChanged));

        public FlyoutsControl Flyouts
        {
            get => (FlyoutsControl)GetValue(FlyoutsProperty);
            set => SetValue(FlyoutsProperty, value);
        }

        private static void OnFlyoutsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = (MetroWindow)d;
            window.RemoveLogicalChild(e.OldValue);
            window.AddLogicalChild(e.NewValue);
        }
    }
}
