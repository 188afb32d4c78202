using Client.Mvvm.Commands;
using Client.Mvvm.Platform.Events.Prism;
using Client.Mvvm.ViewModels;
using Client.Shell.Infrastructure.Events;
using Client.Shell.Infrastructure.Models;
using Client.Shell.SourceProperties.ViewModels;
using Client.WallController;
using Client.WallController.Api;
using Client.WallController.Layouts;
using Client.WallController.Windows;
using System.Windows;
using Client.WallController.Sources.Interfaces;

namespace Client.Shell.ViewModels
{
    public interface ISourcesTabViewModel
    {
        ISourceTreeViewModel SourceTreeViewModel { get; } 
        ISourcePropertiesViewModel SourcePropertiesViewModel { get; }
        IAddNewSourceViewModel AddSourceViewModel { get; }
        Client.WallController.IWall Wall { get; }
        System.Threading.Tasks.Task InitialiseAsync(Client.WallController.IWall wall);
    }
}
