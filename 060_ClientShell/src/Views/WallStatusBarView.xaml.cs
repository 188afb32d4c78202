using System.Windows;
using System.Windows.Controls;
using Client.Shell.Views.Contracts;
using Client.Shell.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using Client.WallController.Models;
using Client.Domain.Models;
using Client.Domain;
using Client.Domain.Interfaces;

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
