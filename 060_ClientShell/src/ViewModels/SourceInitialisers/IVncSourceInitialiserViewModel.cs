/*
 * Extends the source initialiser contract with INotifyDataErrorInfo error reporting and settable
 * Alias, HostAddress and Password strings.
 */
using System.ComponentModel;
using Client.WallController.ViewModels;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public interface IVncSourceInitialiserViewModel : ISourceInitialiserViewModel, INotifyDataErrorInfo
    {
        string Alias { get; set; }

        string HostAddress { get; set; }

        string Password { get; set; }
    }
}
