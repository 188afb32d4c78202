/*
 * Sends a fixed list of securable entity type names to the security admin service in a single
 * InitialiseSecurityEntityTypes call; the constructor rejects a null service.
 */
using System.Collections.Generic;

using Core.Utility;

using SecurityInfrastructure.Entities;

using Server.Service.WallController.SecurityService;

// ReSharper disable once CheckNamespace
namespace Server.Service.WallController.Authorisation.Initialization.General
{
  public class SecurityEntityTypeInitialisation : ISecurityEntityTypeInitialisation
  {
    /// <summary>
    /// A locally defined type name, registered alongside the shared SecurityEntityTypes constants.
    /// </summary>
    private static readonly string General = "General";

    private readonly ISecurityAdminService securityService;
    public SecurityEntityTypeInitialisation(ISecurityAdminService securityService)
    {
      ValueGuard.ThrowIfNull(securityService, nameof(securityService));

      this.securityService = securityService;
    }

    public void Initialise()
    {
      // Nine type names; SecurityInitialisation calls this before any group is added, so every
      // type used by the group initialisers is registered first.
      var registerEntityTypes = new List<string>
      {
        SecurityEntityTypes.Layout,
        SecurityEntityTypes.Template,
        SecurityEntityTypes.Source,
        SecurityEntityTypes.Provider,
        SecurityEntityTypes.Wall,
        SecurityEntityTypes.Tag,
        General,
        SecurityEntityTypes.Creation,
        SecurityEntityTypes.DefaultPermission
      };

      this.securityService.InitialiseSecurityEntityTypes(registerEntityTypes);
    }
  }
}
