/*
 * Bundles the log-level settings view model and the log archive export view model, both passed to
 * the constructor, so that one diagnostics view can bind to both.
 */
namespace DesktopServer.ServerOverview.ViewModels
{
    public class DiagnosticsViewModel : IDiagnosticsViewModel
    {
        public DiagnosticsViewModel(ILogSettingsViewModel logSettingsViewModel, ILogArchiveExportViewModel logArchiveExportViewModel)
        {
            LogSettingsViewModel = logSettingsViewModel;
            LogArchiveExportViewModel = logArchiveExportViewModel;
        }

        public ILogSettingsViewModel LogSettingsViewModel { get; }

        public ILogArchiveExportViewModel LogArchiveExportViewModel { get; }
    }
}
