/*
 * Collects the details of a new application source: an alias, a process picked from the wall
 * server's running processes, and that process's command-line arguments. Initialise takes the
 * wall's service proxy, and RefreshServerProcessesCommand then uses it to fetch the process list;
 * the command is disabled while a fetch is running. Choosing a process copies its arguments into
 * CommandLineArguments. GetAndResetAddNewSourceDefinitionRequest builds the request from the
 * current fields and then clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public class ApplicationSourceInitialiserViewModel : ViewModelBase, IApplicationSourceInitialiserViewModel
    {
        private string commandLineArguments;
        private ProcessInformation selectedProcess;
        private List<ProcessInformation> availableProcesses;
        private string alias;
        private bool refreshingServerProcesses;
        private IServiceProxy service;

        public ApplicationSourceInitialiserViewModel()
        {
            // The command's can-execute check reads RefreshingServerProcesses. That property's
            // setter raises CanExecuteChanged, so the command is disabled and re-enabled around
            // each fetch.
            RefreshServerProcessesCommand = new RelayCommand(async () => await RefreshServerProcesses(), () => !RefreshingServerProcesses);
            // Application sources are local: global media is off, and the built request also fixes
            // IsGlobal to false.
            SupportsGlobalMedia = false;
            IsGlobal = false;
        }

        public bool SupportsGlobalMedia { get; set; }

        public bool IsGlobal { get; set; }


        public bool PassedValidation
        {
            get
            {
                // True only with a non-empty alias and a selected process. This value is computed,
                // so the Alias and SelectedProcess setters announce it.
                return !string.IsNullOrEmpty(Alias) && SelectedProcess != null;
            }
        }

        public RelayCommand RefreshServerProcessesCommand { get; }

        public string Alias
        {
            get
            {
                return alias;
            }

            set
            {
                alias = value;
                OnPropertyChanged(nameof(Alias));
                OnPropertyChanged(nameof(PassedValidation));
            }
        }

        public List<ProcessInformation> AvailableProcesses
        {
            get
            {
                return availableProcesses;
            }

            private set
            {
                availableProcesses = value;
                OnPropertyChanged(nameof(AvailableProcesses));
            }
        }

        public ProcessInformation SelectedProcess
        {
            get
            {
                return selectedProcess;
            }

            set
            {
                selectedProcess = value;
                // Selecting a process overwrites any typed arguments with the process's own, and
                // clearing the selection sets them to null.
                CommandLineArguments = selectedProcess?.CommandLineArguments;
                OnPropertyChanged(nameof(SelectedProcess));
                OnPropertyChanged(nameof(PassedValidation));
            }
        }

        public bool RefreshingServerProcesses
        {
            get
            {
                return refreshingServerProcesses;
            }

            set
            {
                refreshingServerProcesses = value;
                OnPropertyChanged(nameof(RefreshingServerProcesses));
                RefreshServerProcessesCommand.RaiseCanExecuteChangedEvent();
            }
        }

        public string CommandLineArguments
        {
            get
            {
                return commandLineArguments;
            }

            set
            {
                commandLineArguments = value;
                OnPropertyChanged(nameof(CommandLineArguments));
            }
        }

        /// <summary>
        /// Only stores the wall's service proxy; awaiting an already completed task does no work.
        /// RefreshServerProcesses depends on this having run first.
        /// </summary>
        public async Task Initialise(IWall wall)
        {
            await Task.FromResult(1);
            service = wall.Connection.ServiceInstance;
        }
        /// <summary>
        /// SelectedProcess is read without a null check, so PassedValidation must hold before this
        /// is called. The request is built before Reset runs, so it captures the values before they
        /// are cleared.
        /// </summary>
        public AddNewSourceDefinitionRequest GetAndResetAddNewSourceDefinitionRequest()
        {
            NewApplicationSourceDetailsDto newApplicationSourceDetails;
            AddNewSourceDefinitionRequest newSourceRequest = new AddNewSourceDefinitionRequest
            {
                SourceDefinitionName = Alias,
                NewSourceType = NewSourceType.ApplicationSource,
                NewApplicationSourceDetails = (newApplicationSourceDetails = new NewApplicationSourceDetailsDto
                {
                    CommandLineArguments = CommandLineArguments,
                    WindowFileIconBase64 = this.SelectedProcess.ApplicationIconBase64,
                    FilePath = this.SelectedProcess.Filepath,
                    WindowTitle = this.SelectedProcess.WindowTitle,
                }),
                IsGlobal = false,
                DeleteOnLastWindowClose = false
            };

            Reset();
            return newSourceRequest;
        }

        public void Reset()
        {
            Alias = string.Empty;
            CommandLineArguments = string.Empty;
            // Clearing SelectedProcess last sets CommandLineArguments to null through its setter.
            // After Reset the arguments are therefore null, not empty.
            SelectedProcess = null;
        }

        private async Task RefreshServerProcesses()
        {
            // The flag is set before the call and cleared in finally, so the command re-enables
            // even when the fetch throws.
            RefreshingServerProcesses = true;
            try
            {
                var newList = await service.GetServerProcessesAsync();
                // A null result from the server becomes an empty list, so the bound list is never
                // replaced with null here.
                AvailableProcesses = newList?.ToList() ?? new List<ProcessInformation>();
            }
            finally
            {
                RefreshingServerProcesses = false;
            }
        }
    }
}
