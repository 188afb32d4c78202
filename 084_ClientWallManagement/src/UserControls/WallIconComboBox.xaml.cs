/*
 * A combo box control for choosing a wall icon. It lists the shared WallIcons.Icons collection and
 * exposes the choice through a bindable SelectedWallIcon dependency property.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Shared.WallIcons.Models;

namespace Client.WallManagement.UserControls
{
    public partial class WallIconComboBox : UserControl
    {
        public static readonly DependencyProperty SelectedWallIconProperty =
            DependencyProperty.Register
            (
                "SelectedWallIcon",
                typeof(WallIcon),
                typeof(WallIconComboBox),
                new PropertyMetadata(null)
            );
        public WallIcon SelectedWallIcon
        {
            get { return (WallIcon)GetValue(SelectedWallIconProperty); }
            set { SetValue(SelectedWallIconProperty, value); }
        }

        public List<WallIcon> Icons
        {
            // Every instance returns the same static list from WallIcons.
            get { return WallIcons.Icons; }
        }

        public WallIconComboBox()
        {
            this.InitializeComponent();
            // Only the inner root uses this control as its context, so the control keeps its
            // inherited context for the host's bindings.
            LayoutRoot.DataContext = this;
        }
    }
}
