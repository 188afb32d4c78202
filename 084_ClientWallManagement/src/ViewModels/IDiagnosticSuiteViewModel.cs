/*
 * Binding surface for launching or downloading the diagnostic client, with an editable host and
 * port and a status message.
 */
using System.Windows.Input;

namespace Client.WallManagement.ViewModels
{
    public interface IDiagnosticSuiteViewModel
    {
    ICommand Launch { get; }

    ICommand Download { get; }

    bool IsClientInstalled { get; }

    string DiagnosticSuiteMessage { get; }

    string Host { get; set; }

    ushort Port { get; set; }
    }
}
