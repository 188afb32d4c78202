/*
 * Hosts a wall picture whose content is driven by three dependency properties: the screen
 * rectangles, the wall width and the wall height. The XAML inside binds to these properties rather
 * than to the caller's data.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;

namespace Client.Shell.ConnectionTab.Views
{
    public partial class WallScreenPropertyImage : UserControl
    {
        /// <summary>
        /// The default is null, so bindings see no screens until a list is assigned.
        /// </summary>
        private static readonly DependencyProperty ScreensProperty = DependencyProperty.Register(
            nameof(Screens),
            typeof(List<Rectangle>),
            typeof(WallScreenPropertyImage),
            new PropertyMetadata(default(List<Rectangle>)));
        
        /// <summary>
        /// The width and height default to 0, and so does any value that has not yet been bound.
        /// </summary>
        private static readonly DependencyProperty WallWidthProperty = DependencyProperty.Register(
            nameof(WallWidth),
            typeof(int),
            typeof(WallScreenPropertyImage),
            new PropertyMetadata(0));
        
        private static readonly DependencyProperty WallHeightProperty = DependencyProperty.Register(
            nameof(WallHeight),
            typeof(int),
            typeof(WallScreenPropertyImage),
            new PropertyMetadata(0));

        public WallScreenPropertyImage()
        {
            InitializeComponent();
            // The data context is set on the inner root rather than on the control itself. Inner
            // bindings then resolve to these properties, while the control's own DataContext stays
            // free for a parent to bind these properties.
            WallImageRoot.DataContext = this;
        }

        /// <summary>
        /// The list is stored by reference, so changing it in place does not raise a property
        /// change.
        /// </summary>
        public List<Rectangle> Screens
        {
            get => (List<Rectangle>) GetValue(ScreensProperty);
            set => SetValue(ScreensProperty, value);
        }
        
        public int WallHeight
        {
            get => (int) GetValue(WallHeightProperty);
            set => SetValue(WallHeightProperty, value);
        }
        
        public int WallWidth
        {
            get => (int) GetValue(WallWidthProperty);
            set => SetValue(WallWidthProperty, value);
        }
    }
}
