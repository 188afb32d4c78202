/*
 * Creates one permission group per distinct provider name, typed as Source, and registers the
 * non-child source definitions of that provider as securable entities. AddSources and AddSource
 * first set the allSources field; AddGroup then calls back into AddSecureEntities, which filters
 * that field by the group name, so the field must be set before AddGroup runs. Activity names come
 * from a fixed list here, not from the SourceActivity type passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Core.Utility;
using Core.Utility.Network;

using SecurityInfrastructure.Entities;

using Server.Core.Interface.Services;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Sources;
using Server.Service.WallController.SecurityService;

using Shared.Sources.Interfaces;

// ReSharper disable once CheckNamespace
namespace Server.Service.WallController.Authorisation.Initialization.Sources
{
  public class SecuritySourceInitialisation : SecurityInitialiserBase, ISecuritySourceInitialisation
  {
    private readonly ISourceDefinitionRepository sourceDefinitionRepository;

    private readonly IProviderRepository providerRepository;
    private readonly ISecurityAdminService securityService;

    /// <summary>
    /// A deferred LINQ query over the repository, set by AddSources or AddSource and read by
    /// AddSecureEntities; it is re-evaluated on each enumeration.
    /// </summary>
    private IEnumerable<ISourceDefinition> allSources;

    public SecuritySourceInitialisation(IProviderRepository providerRepository, ISecurityAdminService securityService, IServerIdentityService serverIdentityService, ISourceDefinitionRepository sourceDefinitionRepository, IDnsHostNameWrapper dns)
    : base(securityService, serverIdentityService, dns)
    {
      this.providerRepository = providerRepository;
      this.securityService = securityService;
      this.sourceDefinitionRepository = sourceDefinitionRepository;
    }

    public void AddSources()
    {
      // Definitions from one named provider are left out of every group.
      this.allSources = sourceDefinitionRepository.SourceDefinitions.Where(s => s.ProviderName != "QuantProvider");
      foreach (string providerName in this.providerRepository.Providers.Select(provider => provider.ProviderName).Distinct())
      {
        this.AddGroup(providerName, SecurityEntityTypes.Source, typeof(SourceActivity));
      }
    }

    public void AddSource(ISourceDefinition sourceDefinition)
    {
      ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

      // Narrows to definitions with the same provider and UrmIdentity; if none match, an
      // ArgumentException naming the identity and provider is thrown.
      this.allSources = sourceDefinitionRepository.SourceDefinitions.Where(s => s.ProviderName == sourceDefinition.ProviderName && s.UrmIdentity == sourceDefinition.UrmIdentity);
      if (!allSources.Any())
      {
        throw new ArgumentException(sourceDefinition.Identity + " - " + sourceDefinition.ProviderName);
      }

      AddGroup(sourceDefinition.ProviderName, SecurityEntityTypes.Source, typeof(SourceActivity));
    }

    protected override async Task AddSecureEntities(SecurityPermissionGroupName groupName)
    {
      var dtos = new List<SecurityEntityDto>();
      // The group name is the provider name, so this picks that provider's sources and skips child
      // definitions; the entity name is UrmIdentity and its translation id is the source's Name.
      foreach (ISourceDefinition source in this.allSources.Where(source => source.ProviderName.Equals(groupName.Name) && !(source is IChildSourceDefinition)))
      {
        SecurityEntityDto dto = CreateSecureEntity(groupName, source.UrmIdentity, source.Name);
        dto.ProviderName = groupName.Name;
        dtos.Add(dto);
      }

      // A provider with no matching sources makes no AddSecurableEntities call.
      if (dtos.Any())
      {
        securityService.AddSecurableEntities(dtos, groupName);
      }

      await Task.FromResult(1);
    }

    protected override IEnumerable<string> CreateListOfActivityNamesFrom(Type typeContainingActivities)
    {
      return new List<string> { "Apply", "View", "Delete", "Manipulate", "Rename", "Search" };
    }
  }
}
