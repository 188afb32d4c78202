/*
 * Extends the source initialiser contract for application sources with an alias, command line
 * arguments, a list of available processes with a settable selection, and a flag and command for
 * refreshing server processes.
 */
using Client.Domain.Models;
using Client.Mvvm.Commands;
using Client.WallController.ViewModels;
using System.Collections.Generic;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public interface IApplicationSourceInitialiserViewModel : ISourceInitialiserViewModel
    {
        string Alias { get; set; }
        string CommandLineArguments { get; set; }

        List<ProcessInformation> AvailableProcesses { get; }
        ProcessInformation SelectedProcess { get; set; }

        bool RefreshingServerProcesses { get; set; }

        RelayCommand RefreshServerProcessesCommand { get; }
    }
}
