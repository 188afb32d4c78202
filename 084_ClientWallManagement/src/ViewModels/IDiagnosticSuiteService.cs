/*
 * Finds an installed diagnostic client, opens its download link, and launches it against a given
 * server address and port.
 */
using System.Threading.Tasks;

using SystemInterface.IO;

namespace Client.WallManagement.ViewModels
{
    public interface IDiagnosticSuiteService
    {
    IFileInfo ClientInstallation { get; }

    bool CanDownload { get; }

    Task NavigateToDownloadLink();

    Task<bool> LaunchClientApplication(string serverAddress, ushort portNumber);
    }
}
