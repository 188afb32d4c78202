/*
 * Reports whether any server returned by the security admin service has at least one wall.
 */
using System.Linq;
using Security.Client.SecurityAdminService;

namespace Security.Client
{
    public class SecurityDatabaseWallCheck : ISecurityDatabaseWallCheck
    {
        private readonly ISecurityAdminService securityAdminService;

        public SecurityDatabaseWallCheck(ISecurityAdminService securityAdminService)
        {
            this.securityAdminService = securityAdminService;
        }
        public bool AreAnyWallsInSecurityDatabase()
        {
            var servers = securityAdminService.GetAllServers();
            // A null server list leaves serverWithWalls null, so the method returns false.
            var serverWithWalls = servers?.FirstOrDefault(s => s.Walls.Count > 0);
            return serverWithWalls != null;
        }
    }
}
