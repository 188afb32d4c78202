using DesktopServer.Core.Enums;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Builds the start-up of wall server processes; holds the start-up flags that the command line asks for
    /// </summary>
    internal sealed class WallProcessBuilder : IWallProcessBuilder
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public WallStartupFlags StartupFlags { get; private set; } = WallStartupFlags.None;

        public void AddWallStartupFlag(WallStartupFlags flag)
        {
            Logger.Info($"Wall startup flag added: {flag}");
            StartupFlags |= flag;
        }
    }
}
