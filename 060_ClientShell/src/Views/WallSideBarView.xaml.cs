using System.Windows;
using System.Windows.Controls;
using Client.Shell.Views.Contracts;
using Client.Shell.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using Client.WallController.Models;
using System.Windows.Controls.Primitives;
using Client.Domain.Enums;
using Client.Controls.UIParts;
using System.Net.NetworkInformation;
using Client.Domain.Models.Messages;
using Client.Domain.Models;
using Client.Shell.ExportImport;
using Client.Utility;
using Client.Core.Enums;
using Client.ServiceProxy.Interface;
using Core.Utility.Exceptions;
using Client.Shell.Views.Binders;
using Client.Core.Domain.Models.Text;
using Client.Cropping.Interface;
using Client.Domain.Models.Netstreaming;
using Client.Domain;
using Client.Domain.Interfaces;
using Client.Shell.ViewModels.Layout;
using Client.Utility.Language;
using Client.Shell.Properties;
using Client.Domain.Models.Slideshow;
using Client.Domain.Shared;
using Client.Content.Capture.Models;
using Client.Shell.ExportImport.Parsing;
using Client.Shell.ExportImport.Mapping;
using Client.Domain.Sources;
using Client.Domain.Sources.Interfaces;
using Client.Domain.Sources.Saml;
using Client.Domain.Sources.Applications;
using Infragistics.Windows.Controls;
using Client.Shell.ViewModels.Contracts;
using Client.Shell.Web.Properties;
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
