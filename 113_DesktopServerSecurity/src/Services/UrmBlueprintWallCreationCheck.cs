using System.Linq;
using Core.Utility;
using Core.Utility.Network;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Security.Infrastructure;
using DesktopServer.Security.Interface.Services;
using SecurityInfrastructure.Entities;

namespace DesktopServer.Security.Services
{
    /// <summary>
    /// A user may create walls, and so use the desktop server, when the security server holds the user in the
    /// administrator role of this server's blueprint wall
    /// </summary>
    internal sealed class UrmBlueprintWallCreationCheck : IUrmBlueprintWallCreationCheck
    {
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
            string serverName = dnsHostNameWrapper.HostName;
            string blueprintWallName = wallRepository.GetBlueprintWall().WallConfig.WallName;

            SecurityWall blueprintWall = securityAdminServiceConnection.SecurityAdminService.GetAllWalls().FirstOrDefault(
                wall => wall.Server.Name.ToLower().Equals(serverName.ToLower())
                        && wall.Name.Equals(blueprintWallName));

            ValueGuard.ThrowIfNull(blueprintWall, "blueprintWall");

            return blueprintWall.Roles.FirstOrDefault(role => role.IsAdministrator)?.Users.Any(user => user.Upn == domainUserName) == true;
        }
    }
}
