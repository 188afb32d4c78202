/*
 * Backs the tray icon popup. It exposes the status and walls-list view models and a branded title.
 * Its commands open the global source library folder, show the overview window, toggle the
 * shutdown page and shut the server down. The constructor sets the overview window's DataContext
 * to its view model, so the window can bind before the popup first shows it. Shutdown sets
 * ShutdownButtonEnabled to false before awaiting the shutdown service, so a control bound to that
 * flag is disabled while shutdown runs.
 */
namespace DesktopServer.ServerOverview.ViewModels
{
    using System.Diagnostics;
    using System.Threading.Tasks;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.CommandWpf;
    using NLog;
    using Shared.Branding.Infrastructure;
    using DesktopServer.Core.Services;
    using DesktopServer.ServerOverview.Views;
    using DesktopServer.Services.Interfaces;

    internal class ServerOverviewPopupViewModel : ViewModelBase, IServerOverviewPopupViewModel
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly IMediaService mediaService;
        private readonly IServerOverviewWindow serverOverviewWindow;
        private readonly IShutdownService shutdownService;
        private bool shutdownButtonEnabled;
        private bool shutdownPageVisible;
        private bool initialisationComplete;

        public ServerOverviewPopupViewModel(
            IBrandingBootstrapper brandingBootstrapper,
            IMediaService mediaService,
            IServerOverviewPopupStatusViewModel serverOverviewPopupStatusViewModel,
            IServerOverviewWindow serverOverviewWindow,
            IServerOverviewWindowViewModel serverOverviewWindowViewModel,
            IShutdownService shutdownService,
            IWallsListViewModel wallsListViewModel)
        {
            this.mediaService = mediaService;
            this.serverOverviewWindow = serverOverviewWindow;
            this.shutdownService = shutdownService;
            this.ServerOverviewPopupStatusViewModel = serverOverviewPopupStatusViewModel;
            this.WallsListViewModel = wallsListViewModel;

            serverOverviewWindow.DataContext = serverOverviewWindowViewModel;

            var oemApplicationTag = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            Title = $"{oemApplicationTag} Server";

            OpenGlobalSourceLibraryFolderCommand = new RelayCommand(OnOpenGlobalSourceLibraryFolderCommand);
            OpenServerOverviewCommand = new RelayCommand(OnOpenServerOverviewCommand);

            // The command returns to its caller at the first await inside PerformShutdownAsync. By
            // that point ShutdownButtonEnabled has already been set to false.
            ShutdownCommand = new RelayCommand(async () => await PerformShutdownAsync());
            // This only flips the flag; nothing else changes when the shutdown page is shown or
            // hidden.
            ToggleShutdownVisibilityCommand = new RelayCommand(() => ShutdownPageVisible = !ShutdownPageVisible);

            // The shutdown button starts enabled. Only PerformShutdownAsync turns it off, and
            // nothing here turns it back on.
            ShutdownButtonEnabled = true;
        }

        public string Title { get; }

        public IServerOverviewPopupStatusViewModel ServerOverviewPopupStatusViewModel { get; }

        public IWallsListViewModel WallsListViewModel { get; }

        /// <summary>
        /// This setter, like the other two flag setters, raises a notification on every assignment,
        /// even when the value is unchanged.
        /// </summary>
        public bool InitialisationComplete
        {
            get => initialisationComplete;
            set
            {
                initialisationComplete = value;
                RaisePropertyChanged(nameof(InitialisationComplete));
            }
        }

        public bool ShutdownPageVisible
        {
            get => shutdownPageVisible;
            set
            {
                shutdownPageVisible = value;
                RaisePropertyChanged(nameof(ShutdownPageVisible));
            }
        }

        public RelayCommand OpenGlobalSourceLibraryFolderCommand { get; }

        public RelayCommand OpenServerOverviewCommand { get; }

        public RelayCommand ShutdownCommand { get; }

        public RelayCommand ToggleShutdownVisibilityCommand { get; }

        public bool ShutdownButtonEnabled
        {
            get => shutdownButtonEnabled;
            set
            {
                shutdownButtonEnabled = value;
                RaisePropertyChanged(nameof(ShutdownButtonEnabled));
            }
        }

        private void OnOpenGlobalSourceLibraryFolderCommand()
        {
            // With no library path set, the command does nothing and shows no message. Otherwise
            // the shell opens the folder's full path.
            if (mediaService.GlobalSourceLibraryPath != null)
            {
                Process.Start(mediaService.GlobalSourceLibraryPath.FullName);
            }
        }

        private void OnOpenServerOverviewCommand()
        {
            // Calling Activate after Show brings the window to the foreground, even when it was
            // already open behind other windows.
            serverOverviewWindow.Show();
            serverOverviewWindow.Activate();
        }

        private async Task PerformShutdownAsync()
        {
            // The shutdown is logged before the button is disabled and the service is awaited.
            Logger.Info("Shutting down server - shutdown button clicked in server tray icon popup");
            ShutdownButtonEnabled = false;
            await shutdownService.ShutdownAsync();
        }
    }
}
