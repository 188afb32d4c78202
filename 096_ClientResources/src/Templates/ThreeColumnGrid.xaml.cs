using System.Windows;
using System.Windows.Controls;

namespace Client.Resources.Templates
{
    /// <summary>
    /// Interaction logic for ThreeColumnGrid.xaml
    /// </summary>
    public partial class ThreeColumnGrid : UserControl
    {
        public ThreeColumnGrid()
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

        public object Column3
        {
            get { return GetValue(Column3Property); }
            set { SetValue(Column3Property, value); }
        }

        // Using a DependencyProperty as the backing store for Column1Property.  This enables animation, styling, binding, etc...
        private static readonly DependencyProperty Column1Property = DependencyProperty.Register("Column1", typeof(object), typeof(ThreeColumnGrid), new UIPropertyMetadata(null));

        // Using a DependencyProperty as the backing store for Column2Property.  This enables animation, styling, binding, etc...
        private static readonly DependencyProperty Column2Property = DependencyProperty.Register("Column2", typeof(object), typeof(ThreeColumnGrid), new UIPropertyMetadata(null));

        // Using a DependencyProperty as the backing store for Column3Property.  This enables animation, styling, binding, etc...
        private static readonly DependencyProperty Column3Property = DependencyProperty.Register("Column3", typeof(object), typeof(ThreeColumnGrid), new UIPropertyMetadata(null));
    }
}
