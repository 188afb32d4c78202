/*
 * Declares a sources tab that exposes the source tree, source properties and add-source view
 * models along with the wall it serves; InitialiseAsync takes that wall and returns a Task for the
 * caller to await.
 */
using Client.Mvvm.Commands;
using Client.Shell.SourceProperties.ViewModels;
using Client.WallController;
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
