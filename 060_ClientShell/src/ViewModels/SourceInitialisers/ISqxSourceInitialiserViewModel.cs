/*
 * Extends the source initialiser contract with INotifyDataErrorInfo error reporting and settable
 * Alias and Url strings.
 */
using System.ComponentModel;
using Client.WallController.ViewModels;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public interface ISqxSourceInitialiserViewModel : ISourceInitialiserViewModel, INotifyDataErrorInfo
    {
        string Alias { get; set; }

        string Url { get; set; }
    }
}
