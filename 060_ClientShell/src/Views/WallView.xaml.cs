using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Media;
using Client.Shell.ViewModels;
using Client.WallController;
using Client.WallController.Windows;
using Core.Utility.Exceptions;
using Client.Domain.Models;
using GalaSoft.MvvmLight;
using Client.Domain;
using Client.WallController.Models;
using Point = System.Windows.Point;
using Rectangle = System.Drawing.Rectangle;
using Client.Cropping.Interface;
using System.Drawing.Drawing2D;
using System.Windows.Threading;
using WallViewModel = Client.Shell.ViewModels.WallViewModel;
using Binding = System.Windows.Data.Binding;

namespace Client.Shell.Views
{
    /// <summary>
    /// This class is bound to <see cref="Client.Shell.ViewModels.WallViewModel"> WallWorkspaceViewModel</see> and is the user interface for the Wall tab.
    /// </summary>
    public partial class WallView : UserControl
    {
        /// <summary>
        /// An empty constructor needed so that this user control can be used in XAML.
        /// </summary>
        public WallView()
        {
            InitializeComponent();
        }
    }
}
