using System.ServiceModel;
using System.Threading.Tasks;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.Domain.Models;
using NLog;
using Security.Service;
using SecurityInfrastructure.Service;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Keeps a wall's entry in the security server in step with the wall's name and port, through the security
    /// administration service's client endpoint in the program's configuration
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class WallSecurityUpdateService : IWallSecurityUpdateService, ISecurityServiceCallbacks
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly ISecurityServerService securityServerService;

        public WallSecurityUpdateService(ISecurityServerService securityServerService)
        {
            this.securityServerService = securityServerService;
        }

        public async Task UpdateSecurityOnWallNameChange(IWall wall, string originalName, string originalPort)
        {
            var wallName = wall.WallConfig.WallName;
            var wallPort = wall.WallConfig.WallPort.ToString();
            if ((wallName == originalName && wallPort == originalPort) || !securityServerService.SecurityEnabled)
            {
                return;
            }

            await Task.Run(() =>
            {
                var channel = new DuplexChannelFactory<ISecurityAdminService>(new InstanceContext(this), "*").CreateChannel();
                try
                {
                    var securityWall = channel.GetWall(originalName, originalPort);
                    if (securityWall == null)
                    {
                        Logger.Warn($"Wall {originalName} on port {originalPort} is not known to the security server");
                        return;
                    }

                    securityWall.Name = wallName;
                    securityWall.Port = wallPort;
                    channel.UpdateWall(securityWall);
                }
                finally
                {
                    ((ICommunicationObject)channel).Abort();
                }
            });
        }

        public void DatabaseUpdateCallback()
        {
        }
    }
}
