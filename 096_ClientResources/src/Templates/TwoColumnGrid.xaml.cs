using System.Windows;
using System.Windows.Controls;

namespace Client.Resources.Templates
{
    /// <summary>
    /// Interaction logic for TwoColumnGrid.xaml
    /// </summary>
    public partial class TwoColumnGrid : UserControl
    {
        public TwoColumnGrid()
        {
            this.InitializeComponent();
        }

        public object Column1
        {
            get { return GetValue(Column1Property); }
            set { SetValue(Column1Property, value); }
        }

        public object Column2
        {
            get { return GetValue(Column2Property); }
            set { SetValue(Column2Property, value); }
        }

        // Using a DependencyProperty as the backing store for Column1Property.  This enables animation, styling, binding, etc...
        private static readonly DependencyProperty Column1Property = DependencyProperty.Register("Column1", typeof(object), typeof(TwoColumnGrid), new UIPropertyMetadata(null));

        // Using a DependencyProperty as the backing store for Column2Property.  This enables animation, styling, binding, etc...
        private static readonly DependencyProperty Column2Property = DependencyProperty.Register("Column2", typeof(object), typeof(TwoColumnGrid), new UIPropertyMetadata(null));
    }
}
