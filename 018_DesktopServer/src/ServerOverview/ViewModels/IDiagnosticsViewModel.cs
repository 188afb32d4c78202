/*
 * Groups the log settings and log archive export view models for the diagnostics view.
 */
namespace DesktopServer.ServerOverview.ViewModels
{
    public interface IDiagnosticsViewModel
    {
        ILogSettingsViewModel LogSettingsViewModel { get; }
        ILogArchiveExportViewModel LogArchiveExportViewModel { get; }
    }
}
