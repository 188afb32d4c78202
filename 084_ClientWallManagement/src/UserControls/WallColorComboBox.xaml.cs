/*
 * A combo box control for picking a wall colour. The list of TranslatedWallColour choices and the
 * current selection are dependency properties, so a host can bind both, and the control's own XAML
 * reads them through its root element.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Client.WallManagement.Models;

namespace Client.WallManagement.UserControls
{
    public partial class WallColorComboBox : UserControl
    {
        /// <summary>
        /// Defaults to null, so nothing is selected until a host sets or binds a colour.
        /// </summary>
        public static readonly DependencyProperty SelectedWallColorProperty =
            DependencyProperty.Register
            (
                "SelectedWallColor",
                typeof(TranslatedWallColour),
                typeof(WallColorComboBox),
                new PropertyMetadata(null)
            );
        public TranslatedWallColour SelectedWallColor
        {
            get { return (TranslatedWallColour)GetValue(SelectedWallColorProperty); }
            set { SetValue(SelectedWallColorProperty, value); }
        }

        public static readonly DependencyProperty AvailableColorsProperty =
            DependencyProperty.Register
            (
                "AvailableColors",
                typeof(List<TranslatedWallColour>),
                typeof(WallColorComboBox),
                new PropertyMetadata(new List<TranslatedWallColour>())
            );
        public List<TranslatedWallColour> AvailableColors
        {
            get { return (List<TranslatedWallColour>)GetValue(AvailableColorsProperty); }
            set { SetValue(AvailableColorsProperty, value); }
        }



        public WallColorComboBox()
        {
            this.InitializeComponent();
            // Only the inner root gets this control as its data context, so the control keeps its
            // inherited context for bindings the host sets on it.
            LayoutRoot.DataContext = this;
        }
    }
}
