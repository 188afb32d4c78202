/*
 * Top-level wall management tab document extending ITabDocument. It holds the selected server and
 * the editor, walls list, server details and diagnostic suite view models, and initialises
 * asynchronously for an initial server.
 */
using System.Threading.Tasks;

using Client.Controls;
using Client.Core.Interface.Models;
using Client.WallManagement.ViewModels.Toolbars;

namespace Client.WallManagement.ViewModels
{
    public interface IWallManagementViewModel : ITabDocument
    {
        IServerConnectionInformation SelectedDesktopServer { get; set; }
        IMainEditorViewModel MainEditorViewModel { get; }

        IWallsListViewModel WallsListViewModel { get; }

        IServerDetailsViewModel ServerDetailsViewModel { get; }
    
        IDiagnosticSuiteViewModel DiagnosticSuiteViewModel { get; }

        Task<bool> Initialise(IServerConnectionInformation initialServer);
    }
}
