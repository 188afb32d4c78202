using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Media;
using Client.Shell.ViewModels;
using Client.Controls.WorkspaceParts;
using Client.Shell.Controls;
using Client.Shell.Controls.Floating;
using Client.Shell.Controls.Refactor;
using Client.Shell.Properties;
using Client.Shell.Views.Binders;
using Client.Shell.Views.Contracts;
using Client.WallController;
using Client.WallController.Windows;
using Core.Utility.Exceptions;
using Client.Domain.Models;
using GalaSoft.MvvmLight;
using Client.Domain;
using Client.WallController.Models;
using Infragistics.Windows.DataPresenter;
using Point = System.Windows.Point;
using Rectangle = System.Drawing.Rectangle;
using Client.Shell.ViewModels.Contracts;
using Client.Cropping.Interface;
using Client.Domain.Models.Netstreaming;
using Client.Controls.ZoomablePanel;
using Client.Controls.ZoomablePanel.Initialisation;
using System.Drawing.Drawing2D;
using System.Windows.Threading;
using Client.Settings;
using Client.Shell.ViewModels.Contracts.Assets;
using Client.Shell.ViewModels.Contracts.RepViewModels;
using Client.Shell.ViewModels.Layout;
using Client.Domain.Client.Properties;
using Client.Utility.Language;
using Client.Core.Domain.Models;
using Client.Shell.ViewModels.Assets;
using Client.Shell.WallRepresentation;
using Client.WallRepresentation;
using WallViewModel = Client.Shell.ViewModels.WallViewModel;
using Binding = System.Windows.Data.Binding;
using static Client.Shell.ViewModels.ViewModelExtensions;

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
