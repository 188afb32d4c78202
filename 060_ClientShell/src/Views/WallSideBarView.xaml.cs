using System.Windows;
using System.Windows.Controls;
using Client.Shell.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using Client.WallController.Models;
using System.Windows.Controls.Primitives;
using Client.Domain.Enums;
using System.Net.NetworkInformation;
using Client.Domain.Models;
using Core.Utility.Exceptions;
using Client.Cropping.Interface;
using Client.Domain;
using Client.Domain.Sources;
using Client.Domain.Sources.Interfaces;
using GalaSoft.MvvmLight;

namespace Client.Shell.Views
{
    /// <summary>
    /// A view that provides tab items to be embedded in the WallView.
    /// </summary>
    public partial class WallSideBarView : UserControl
    {
        /// <summary>
        /// An empty constructor needed so that this user control can be used in XAML.
        /// </summary>
        public WallSideBarView()
        {
            InitializeComponent();
        }
    }
}
