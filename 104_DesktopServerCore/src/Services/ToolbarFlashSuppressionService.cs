using DesktopServer.Core.Services.Interfaces;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Stops the task bar flashing for wall windows. Stand-in for the Windows shell hook: no hook can be
    /// installed here, so it only keeps whether the hook is meant to be in place
    /// </summary>
    internal sealed class ToolbarFlashSuppressionService : IToolbarFlashSuppressionService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public bool HookInstalled { get; private set; }

        public void InstallHook()
        {
            Logger.Info("Toolbar flash suppression hook installed");
            HookInstalled = true;
        }

        public void UninstallHook()
        {
            if (!HookInstalled)
            {
                return;
            }

            Logger.Info("Toolbar flash suppression hook uninstalled");
            HookInstalled = false;
        }
    }
}
