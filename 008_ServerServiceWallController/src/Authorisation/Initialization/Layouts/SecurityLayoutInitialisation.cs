/*
 * Creates the "Layouts" permission group with the Apply, Edit, Delete and View activities and
 * registers one securable entity per layout held by the layout repository. AddLayouts goes through
 * the base class AddGroup, which adds the activities, stores the group when no group of that name
 * exists, and then calls AddSecureEntities below.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Core.Utility;
using Core.Utility.Network;

using SecurityInfrastructure.Entities;

using Server.Core.Interface.Services;
using Server.Service.WallController.Operations.Layouts.Interfaces;
using Server.Service.WallController.SecurityService;

// ReSharper disable once CheckNamespace
namespace Server.Service.WallController.Authorisation.Initialization.Layouts
{
  public class SecurityLayoutInitialisation : SecurityInitialiserBase, ISecurityLayoutInitialisation
  {
    private static readonly List<string> LayoutActivities = new List<string> { "Apply", "Edit", "Delete", "View" };
    private static readonly string LayoutsName = "Layouts";
    private readonly ISecurityAdminService securityService;
    private readonly ILayoutRepository layoutRepository;

    public SecurityLayoutInitialisation(ISecurityAdminService securityService, ILayoutRepository layoutRepository, IServerIdentityService serverIdentityService, IDnsHostNameWrapper dnsWrapper)
      : base(securityService, serverIdentityService, dnsWrapper)
    {
      // The base constructor already checks securityService; this repeats the check before the
      // service is stored here.
      ValueGuard.ThrowIfNull(securityService, nameof(securityService));
      ValueGuard.ThrowIfNull(layoutRepository, nameof(layoutRepository));

      this.securityService = securityService;
      this.layoutRepository = layoutRepository;
    }

    public void AddLayouts()
    {
      AddGroup(LayoutsName, SecurityEntityTypes.Layout, LayoutActivities);
    }

    protected override async Task AddSecureEntities(SecurityPermissionGroupName groupName)
    {
      // One AddSecurableEntity call per layout, with the layout name as both name and translation
      // id; an empty repository adds no entities but the group is still created.
      foreach (var layoutModel in layoutRepository.Layouts)
      {
        SecurityEntityDto dto = CreateSecureEntity(groupName, layoutModel.Name, layoutModel.Name);
        securityService.AddSecurableEntity(dto, groupName);
      }

      await Task.FromResult(1);
    }
  }
}
