/*
 * Registers one default-permission securable entity for this wall, built from the wall name, the
 * wall port as text and the local DNS host name.
 */
using Core.Utility.Network;

using SecurityInfrastructure.Entities;

using Server.Core.Interface.Services;
using Server.Service.WallController.SecurityService;

// ReSharper disable once CheckNamespace
namespace Server.Service.WallController.Authorisation.Initialization.General
{
  public class SecurityEntityInitialisation : ISecurityEntityInitialisation
  {
    private readonly ISecurityAdminService securityService;
    private readonly IServerIdentityService serverIdentityService;
    private readonly IDnsHostNameWrapper dnsWrapper;

    public SecurityEntityInitialisation(ISecurityAdminService securityService, IServerIdentityService serverIdentityService, IDnsHostNameWrapper dnsWrapper)
    {
      this.securityService = securityService;
      this.serverIdentityService = serverIdentityService;
      this.dnsWrapper = dnsWrapper;
    }

    public void AddDefaultSecurityEntities()
    {
      // The DefaultPermission constant fills the name, translation id and type slots alike; no
      // SecurityPermissionGroupName is built, unlike the group-based initialisers.
      var dto = new SecurityEntityDto(SecurityEntityTypes.DefaultPermission, SecurityEntityTypes.DefaultPermission, SecurityEntityTypes.DefaultPermission, serverIdentityService.ServerIdentity.WallName, serverIdentityService.ServerIdentity.WallPort.ToString(), dnsWrapper.HostName);

      // The group argument is null here, whereas every AddGroup-driven initialiser passes its
      // group.
      this.securityService.AddSecurableEntity(dto, null);
    }
  }
}
