/*
 * A UserControl that adds one bindable bool, Show, which defaults to false, on top of the markup
 * loaded by InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Resources.Controls
{
    /// <summary>
    /// Interaction logic for DpBusyIndicator.xaml
    /// </summary>
    public partial class DpBusyIndicator : UserControl
    {
        /// <summary>
        /// Registered with plain metadata, which does not bind two-way by default, so a binding
        /// that must write Show back has to request that mode.
        /// </summary>
        public static readonly DependencyProperty ShowProperty = DependencyProperty.Register(
            "Show", typeof(bool), typeof(DpBusyIndicator), new PropertyMetadata(false));

        public DpBusyIndicator()
        {
            InitializeComponent();
        }

        public bool Show
        {
            get { return (bool)GetValue(ShowProperty); }
            set { SetValue(ShowProperty, value); }
        }
    }
}
