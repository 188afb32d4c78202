using System.Windows;
using System.Windows.Controls;
using Client.Shell.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using Client.WallController.Models;
using Client.Domain.Models;
using Client.Domain;

namespace Client.Shell.Views
{
    /// <summary>
    /// A view that provides the status bar interface for Wall controllers.
    /// </summary>
    public partial class WallStatusBarView : UserControl
    {
        public WallStatusBarView()
        {
            InitializeComponent();
        }
    }
}
