using System;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Core.Utility.Network;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.Domain.Models;
using DesktopServer.Security.Infrastructure;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Keeps the entry of a wall of this server in the security server in step with the wall's name and port, through
    /// the desktop server's connection to the security administration service
    /// </summary>
    public class WallSecurityUpdateService : IWallSecurityUpdateService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly ISecurityServerService securityServerService;
        private readonly IDnsHostNameWrapper dnsHostNameWrapper;
        private readonly SecurityAdminServiceConnection securityAdminServiceConnection;

        public WallSecurityUpdateService(ISecurityServerService securityServerService, IDnsHostNameWrapper dnsHostNameWrapper, SecurityAdminServiceConnection securityAdminServiceConnection)
        {
            this.securityServerService = securityServerService;
            this.dnsHostNameWrapper = dnsHostNameWrapper;
            this.securityAdminServiceConnection = securityAdminServiceConnection;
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
                try
                {
                    var securityAdminService = securityAdminServiceConnection.SecurityAdminService;
                    var serverName = dnsHostNameWrapper.HostName;
                    var securityWall = securityAdminService.GetAllWalls().FirstOrDefault(
                        x => x.Server.Name.ToLower().Equals(serverName.ToLower()) && x.Name == originalName && x.Port == originalPort);
                    if (securityWall == null)
                    {
                        Logger.Warn($"Wall {originalName} on port {originalPort} is not known to the security server");
                        return;
                    }

                    securityWall.Name = wallName;
                    securityWall.Port = wallPort;
                    securityAdminService.UpdateWall(securityWall);
                }
                catch (Exception e) when (e is CommunicationException || e is TimeoutException)
                {
                    Logger.Error(e, "Security administration service could not be reached");
                }
            });
        }
    }
}
