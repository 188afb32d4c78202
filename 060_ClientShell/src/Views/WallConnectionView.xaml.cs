using System.Windows;
using System.Windows.Controls;
using Client.Shell.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using Client.WallController.Models;
using Client.Domain.Models;

namespace Client.Shell.Views
{
    /// <summary>
    /// A view that provides the menu interface for Wall controllers.
    /// </summary>
    public partial class WallConnectionView : UserControl
    {
        /// <summary>
        /// A view that provides the menu interface for Wall controllers..
        /// </summary>
        public WallConnectionView() 
        {
            InitializeComponent();
        }
    }
}
