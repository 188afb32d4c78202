/*
 * Creates the "Templates" permission group with activities read from TemplateActivity's public
 * fields. It then reads all templates through ITemplateReadWriteOperation and sends one securable
 * entity per template, named and translated by the template name, in a single AddSecurableEntities
 * call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Core.Utility;
using Core.Utility.Network;

using SecurityInfrastructure.Entities;

using Server.Core.Interface.Services;
using Server.Service.WallController.Authorisation.Authorisers.Templates;
using Server.Service.WallController.SecurityService;
using Server.Service.WallController.Services;

// ReSharper disable once CheckNamespace
namespace Server.Service.WallController.Authorisation.Initialization.Templates
{
  public class SecurityTemplatesInitialisation : SecurityInitialiserBase, ISecurityTemplatesInitialisation
  {
    private readonly ISecurityAdminService securityService;
    private readonly ITemplateReadWriteOperation templateRepository;
    private static readonly string TemplatesName = "Templates";

    public SecurityTemplatesInitialisation(ISecurityAdminService securityService, ITemplateReadWriteOperation templateRepository, IServerIdentityService serverIdentityService, IDnsHostNameWrapper dns)
      : base(securityService, serverIdentityService, dns)
    {
      // The base constructor also checks securityService; templateRepository is checked only here.
      ValueGuard.ThrowIfNull(securityService, nameof(securityService));
      ValueGuard.ThrowIfNull(templateRepository, nameof(templateRepository));

      this.securityService = securityService;
      this.templateRepository = templateRepository;
    }

    public void AddTemplates()
    {
      AddGroup(TemplatesName, SecurityEntityTypes.Template, typeof(TemplateActivity));
    }

    protected override async Task AddSecureEntities(SecurityPermissionGroupName groupName)
    {
      // Templates are read when the group is added, so only those present at that moment are
      // registered.
      var domainTemplates = this.templateRepository.ReadTemplates();

      var dtos = new List<SecurityEntityDto>();
      foreach (var template in domainTemplates)
      {
        SecurityEntityDto templatePermissionDto = CreateSecureEntity(groupName, template.Name, template.Name);
        dtos.Add(templatePermissionDto);
      }

      // Unlike the source initialiser, this call is made even when the list is empty.
      securityService.AddSecurableEntities(dtos, groupName);

      await Task.FromResult(1);
    }
  }
}
