using DesktopServer.Security.Interface.Services;
using NLog;

namespace DesktopServer.Security.Services
{
    /// <summary>
    /// Prepares the security administration at start-up; the administration itself is served by the
    /// security server, so nothing further is held here
    /// </summary>
    internal sealed class InitialiseSecurityAdminService : IInitialiseSecurityAdminService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public void Initialise()
        {
            Logger.Info("Security administration initialised");
        }
    }
}
