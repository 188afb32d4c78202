/*
 * Registers the "Creation" permission group, whose only activity is "Create", and secures three
 * fixed entity names under it: Layout, Template and Wall. AddCreationItems hands the group to the
 * base class AddGroup, which adds the activity, stores the group unless one with that name already
 * exists, and then calls back into AddSecureEntities here to send all three entities in one batch.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Core.Utility.Network;

using SecurityInfrastructure.Entities;

using Server.Core.Interface.Services;
using Server.Service.WallController.SecurityService;

// ReSharper disable once CheckNamespace
namespace Server.Service.WallController.Authorisation.Initialization.General
{
  public class SecurityCreationInitialisation : SecurityInitialiserBase, ISecurityCreationIntialisation
  {
    private static readonly string CreationGroupName = "Creation";
    private static readonly string LayoutPermissionName = "Layout";
    private static readonly string TemplatePermissionName = "Template";
    private static readonly string WallPermissionName = "Wall";

    private static readonly string CreationActivityName = "Create";

    /// <summary>
    /// The group's single activity; AddGroup turns each name into a SecurityActivityName whose
    /// TranslationId is the same string.
    /// </summary>
    private static readonly List<string> CreationGroupActivities = new List<string> { CreationActivityName };

    private readonly ISecurityAdminService securityService;

    public SecurityCreationInitialisation(ISecurityAdminService securityService, IServerIdentityService serverIdentityService, IDnsHostNameWrapper dns)
      : base(securityService, serverIdentityService, dns)
    {
      this.securityService = securityService;
    }

    public void AddCreationItems()
    {
      AddGroup(CreationGroupName, SecurityEntityTypes.Creation, CreationGroupActivities);
    }

    protected override async Task AddSecureEntities(SecurityPermissionGroupName groupName)
    {
      var entities = new List<string>();

      entities.Add(LayoutPermissionName);
      entities.Add(TemplatePermissionName);
      entities.Add(WallPermissionName);

      var dtos = new List<SecurityEntityDto>();

      foreach (string entityName in entities)
      {
        // Name and translation id are the same string, so the Layout entity is both keyed and
        // translated as "Layout".
        SecurityEntityDto dto = CreateSecureEntity(groupName, entityName, entityName);
        dtos.Add(dto);
      }

      // One AddSecurableEntities call carries all three entities for the group.
      securityService.AddSecurableEntities(dtos, groupName);

      await Task.FromResult(1);
    }
  }
}
