/*
 * A toggle control exposing two bool dependency properties, switch visibility and server layout,
 * both false by default.
 */
namespace Client.Resources.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// LayoutToggleSwitch.xaml 的交互逻辑
    /// </summary>
    public partial class LayoutToggleSwitch : UserControl
    {
        public static readonly DependencyProperty IsSwitchVisibleProperty =
                    DependencyProperty.Register("IsSwitchVisible", typeof(bool), typeof(LayoutToggleSwitch), new PropertyMetadata(false));

        /// <summary>
        /// Plain metadata is used here too, so two-way binding must be requested explicitly.
        /// </summary>
        public static readonly DependencyProperty IsServerLayoutProperty =
                    DependencyProperty.Register("IsServerLayout", typeof(bool), typeof(LayoutToggleSwitch), new PropertyMetadata(false));

        /// <summary>
        /// Unlike the other toggle controls, no inner DataContext is assigned here, so the child
        /// elements inherit whatever DataContext the control receives.
        /// </summary>
        public LayoutToggleSwitch()
        {
            InitializeComponent();
        }

        public bool IsSwitchVisible
        {
            get => (bool) GetValue(IsSwitchVisibleProperty);

            set => SetValue(IsSwitchVisibleProperty, value);
        }

        public bool IsServerLayout
        {
            get => (bool) GetValue(IsServerLayoutProperty);

            set => SetValue(IsServerLayoutProperty, value);
        }
    }
}
