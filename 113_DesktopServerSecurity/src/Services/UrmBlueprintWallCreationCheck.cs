using System;
using System.ServiceModel;
using Core.Utility.Network;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Domain.Models;
using DesktopServer.Security.Infrastructure;
using DesktopServer.Security.Interface.Services;
using NLog;
using SecurityInfrastructure.Entities;

namespace DesktopServer.Security.Services
{
    /// <summary>
    /// A user may use the desktop server when the security server grants the user the Create Wall permission of the
    /// Creation group on this server's blueprint wall; without that wall or a reachable security server it is refused
    /// </summary>
    internal sealed class UrmBlueprintWallCreationCheck : IUrmBlueprintWallCreationCheck
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private static readonly string CreationWallsPermissionName = "Wall";
        private static readonly string CreationActivityName = "Create";

        private readonly IWallRepository wallRepository;
        private readonly IDnsHostNameWrapper dnsHostNameWrapper;
        private readonly SecurityAdminServiceConnection securityAdminServiceConnection;

        public UrmBlueprintWallCreationCheck(IWallRepository wallRepository, IDnsHostNameWrapper dnsHostNameWrapper, SecurityAdminServiceConnection securityAdminServiceConnection)
        {
            this.wallRepository = wallRepository;
            this.dnsHostNameWrapper = dnsHostNameWrapper;
            this.securityAdminServiceConnection = securityAdminServiceConnection;
        }

        public bool DoesUserHaveCreateWallAccess(string domainUserName)
        {
            IWall blueprintWall = wallRepository.GetBlueprintWall();
            if (string.IsNullOrEmpty(domainUserName) || blueprintWall == null)
            {
                return false;
            }

            var userPermission = new AuthorisationQueryDto(domainUserName)
            {
                ActivityName = CreationActivityName,
                GroupName = SecurityEntityTypes.Creation,
                MachineName = dnsHostNameWrapper.HostName,
                PermissionName = CreationWallsPermissionName,
                WallName = blueprintWall.WallConfig.WallName
            };

            try
            {
                return securityAdminServiceConnection.SecurityAdminService.GetAuthorisationForActivity(userPermission);
            }
            catch (Exception e) when (e is CommunicationException || e is TimeoutException)
            {
                Logger.Error(e, $"Create Wall permission of {domainUserName} could not be asked of the security administration service");
                return false;
            }
        }
    }
}
