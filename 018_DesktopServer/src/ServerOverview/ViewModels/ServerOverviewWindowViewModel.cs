/*
 * Backs the server overview window with a branded title and the child view models for debug,
 * diagnostics, defaults, settings and the walls list. The settings view model is held privately
 * and exposed through SettingsViewModel only after Initialise has initialised it. Until then,
 * bindings to it see null. Initialise also initialises DefaultsViewModel, which is exposed from
 * the start.
 */
namespace DesktopServer.ServerOverview.ViewModels
{
    using GalaSoft.MvvmLight;
    using Shared.Branding.Infrastructure;

    internal class ServerOverviewWindowViewModel : ViewModelBase, IServerOverviewWindowViewModel
    {
        private readonly ISettingsViewModel actualSettingsViewModel;
        private ISettingsViewModel settingsViewModel;

        public ServerOverviewWindowViewModel(
            IBrandingBootstrapper brandingBootstrapper,
            IDebugViewModel debugViewModel,
            IDefaultsViewModel defaultsViewModel,
            IDiagnosticsViewModel diagnosticsViewModel,
            ISettingsViewModel settingsViewModel,
            IWallsListViewModel wallsListViewModel)
        {
            var oemApplicationTag = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            Title = $"{oemApplicationTag} Server Overview";

            DebugViewModel = debugViewModel;
            DiagnosticsViewModel = diagnosticsViewModel;
            actualSettingsViewModel = settingsViewModel;
            WallsListViewModel = wallsListViewModel;
            DefaultsViewModel = defaultsViewModel;
        }

        public string Title { get; }

        public IDebugViewModel DebugViewModel { get; }

        public IDiagnosticsViewModel DiagnosticsViewModel { get; }

        public ISettingsViewModel SettingsViewModel
        {
            get => settingsViewModel;
            private set
            {
                settingsViewModel = value;
                RaisePropertyChanged(nameof(SettingsViewModel));
            }
        }

        public IDefaultsViewModel DefaultsViewModel { get; set; }

        public IWallsListViewModel WallsListViewModel { get; }

        public void Initialise()
        {
            actualSettingsViewModel.Initialise();
            // The assignment comes after Initialise, so the change notification hands bindings a
            // settings view model that is already initialised.
            SettingsViewModel = actualSettingsViewModel;

            DefaultsViewModel.Initialise();
        }
    }
}
