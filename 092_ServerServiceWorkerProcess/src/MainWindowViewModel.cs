/*
 * Backs the tray window with three commands and two read-only values. Its services arrive through
 * the constructor, from the Windsor registration in App. The commands open the carousel
 * visualisation, force a crash, and run shutdown. WallName and TrayIconVisible are recomputed on
 * every read.
 */
using System;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Diagnostics.Logging;
using Server.Core.Interface.Services;
using Server.Core.Interfaces;
using Server.Service.WallController.Operations.Carousel.Visualisation.Services;

namespace Server.Service.WorkerProcess
{
    public class MainWindowViewModel : ViewModelBase, IMainWindowViewModel
    {
        private readonly IServerIdentityService serverIdentityService;
        public MainWindowViewModel(ICarouselVisualisationService carouselVisualisationService, IServerIdentityService serverIdentityService, IShutdownService shutdownService)
        {
            this.serverIdentityService = serverIdentityService;
            ShowCarouselEventsCommand = new RelayCommand(carouselVisualisationService.OpenCarouselVisualisationView);
            // Running this throws straight out of the command, since nothing here catches it.
            ForceCrashCommand = new RelayCommand(() => { throw new InvalidOperationException("User Initiated Test Crash"); });
            // The async lambda becomes an async void action, so a fault in PerformShutdownAsync
            // never reaches the command's caller.
            ShutdownCommand = new RelayCommand(async () => await shutdownService.PerformShutdownAsync());
        }

        public ICommand ShowCarouselEventsCommand { get; }
        public ICommand ForceCrashCommand { get; }
        public ICommand ShutdownCommand { get; }

        /// <summary>
        /// No change notification is raised, so bindings see only the value read at bind time.
        /// </summary>
        public string WallName => serverIdentityService.ServerIdentity.WallName;

        public bool TrayIconVisible => NativeDiagnostics.IsDebugEnabled;
    }
}
