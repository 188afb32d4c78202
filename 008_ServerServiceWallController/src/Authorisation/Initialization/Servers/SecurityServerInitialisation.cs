/*
 * Registers this machine and its wall with the security service, then creates the "Walls"
 * permission group with the wall itself as its only securable entity. AddServer first looks up the
 * server by the local DNS host name, creating it with a net.tcp address when missing, then creates
 * the wall record when no wall of that server has the same name and port. The group's activities
 * come from the public fields of WallActivity. SetupCallbacks is separate and is called first by
 * SecurityInitialisation.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using Core.Utility;
using Core.Utility.Network;

using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Factories;

using Server.Core.Interface.Services;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Walls;
using Server.Service.WallController.SecurityService;

// ReSharper disable once CheckNamespace
namespace Server.Service.WallController.Authorisation.Initialization.Servers
{
  public class SecurityServerInitialisation : SecurityInitialiserBase, ISecurityServerInitialisation
  {
    private readonly ISecurityAdminService securityService;
    private readonly IServerIdentityService serverIdentityService;
    private static readonly string WallGroupName = "Walls";

    public SecurityServerInitialisation(ISecurityAdminService securityService, IServerIdentityService serverIdentityService, IDnsHostNameWrapper dns)
      : base(securityService, serverIdentityService, dns)
    {
      ValueGuard.ThrowIfNull(securityService, nameof(securityService));

      this.securityService = securityService;
      this.serverIdentityService = serverIdentityService;
    }

    public void AddServer()
    {
      // Server and wall records are created before the group, so both exist by the time the
      // group's entity is added.
      AddServerAndWallEntities();
      AddGroup(WallGroupName, SecurityEntityTypes.Wall, typeof(WallActivity));
    }

    public void SetupCallbacks()
    {
      securityService.SetupContextCallbacks();
    }

    protected override async Task AddSecureEntities(SecurityPermissionGroupName groupName)
    {
      SecurityEntityDto dto = CreateSecureEntity(groupName, serverIdentityService.ServerIdentity.WallName, serverIdentityService.ServerIdentity.WallName);
      securityService.AddSecurableEntity(dto, groupName);

      await Task.FromResult(1);
    }

    private void AddServerAndWallEntities()
    {
      var wallFactory = new SecurityWallFactory();
      var serverFactory = new SecurityServerFactory();
      ReadOnlyCollection<SecurityServer> securityServers = GetAllSecurityServers();
      string serverName = Dns.GetHostName();
      string serverAddress = "net.tcp://" + serverName;
      string wallName = serverIdentityService.ServerIdentity.WallName;
      string wallPort = serverIdentityService.ServerIdentity.WallPort.ToString();

      // Server names are matched with string Equals, which is ordinal and case-sensitive.
      SecurityServer securityServer = securityServers.FirstOrDefault(s => s.Name.Equals(serverName));
      if (securityServer == null)
      {
        securityServer = serverFactory.Create(serverName, serverAddress);
        // The server returned by CreateServer replaces the factory object, and its Walls are
        // checked next.
        securityServer = CreateSecurityServer(securityServer);
      }

      // A wall is matched on both name and port, so the same name on a different port adds a
      // second wall.
      if (!securityServer.Walls.Any(w => w.Name.Equals(wallName) && w.Port.Equals(wallPort)))
      {
        SecurityWall wall = wallFactory.Create(wallName, wallPort, securityServer);
        CreateSecurityWall(wall);
      }
    }

    private ReadOnlyCollection<SecurityServer> GetAllSecurityServers()
    {
      return securityService.GetAllServers();
    }

    private SecurityServer CreateSecurityServer(SecurityServer server)
    {
      ValueGuard.ThrowIfNull(server, nameof(server));
      return securityService.CreateServer(server);
    }

    private void CreateSecurityWall(SecurityWall wall)
    {
      ValueGuard.ThrowIfNull(wall, nameof(wall));
      securityService.CreateWall(wall);
    }
  }
}
