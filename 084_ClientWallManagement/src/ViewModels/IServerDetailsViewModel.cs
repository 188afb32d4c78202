/*
 * Shows the server's dongle number and licence type, a web UI link with its launch command where
 * supported, and the diagnostic suite view model.
 */
using System.Windows.Input;

using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels
{
    public interface IServerDetailsViewModel
    {
        string DongleNumber { get; }
        string LicenseType { get; }

        bool IsWebUiSupported { get; }
        string WebUiLink { get; }
        ICommand LaunchHyperlink { get; }
        IDiagnosticSuiteViewModel DiagnosticSuite { get; }
        void Initialise(IEditorContext editorContext);
    }
}
