using System.Diagnostics;
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Security.Interface.Infrastructure;
using NLog;

namespace DesktopServer.Security.Infrastructure
{
    /// <summary>
    /// Starts the security server program that lies beside the desktop server
    /// </summary>
    internal sealed class SecurityProcessHandler : ISecurityProcessHandler
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IComponentPathHelper componentPathHelper;

        public SecurityProcessHandler(IComponentPathHelper componentPathHelper)
        {
            this.componentPathHelper = componentPathHelper;
        }

        public Task ProcessStartSecurityServerAsync()
        {
            var securityServerPath = componentPathHelper.SecurityServerPath;
            if (!securityServerPath.Exists)
            {
                Logger.Error($"Security server not found at {securityServerPath.FullName}");
                return Task.CompletedTask;
            }

            Logger.Info($"Starting security server {securityServerPath.FullName}");
            Process.Start(new ProcessStartInfo(securityServerPath.FullName) { UseShellExecute = false });
            return Task.CompletedTask;
        }
    }
}
