/*
 * Creates the "Providers" permission group, taking its activity names from the public fields of
 * ProviderActivity by reflection in the base class, and registers one securable entity for each
 * provider in the provider repository. Entity name and translation id are both the provider's
 * ProviderName.
 */
using System.Threading.Tasks;

using Core.Utility;
using Core.Utility.Network;

using SecurityInfrastructure.Entities;

using Server.Core.Interface.Services;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Providers;
using Server.Service.WallController.SecurityService;

// ReSharper disable once CheckNamespace
namespace Server.Service.WallController.Authorisation.Initialization.Providers
{
  public class SecurityProviderInitialisation : SecurityInitialiserBase, ISecurityProviderInitialisation
  {
    private readonly IProviderRepository providerRepository;
    private readonly ISecurityAdminService securityService;

    private static readonly string ProvidersName = "Providers";

    public SecurityProviderInitialisation(IProviderRepository providerRepository, ISecurityAdminService securityService, IServerIdentityService serverIdentityService, IDnsHostNameWrapper dns)
      : base(securityService, serverIdentityService, dns)
    {
      this.providerRepository = providerRepository;
      this.securityService = securityService;
    }

    public void AddServerProviders()
    {
      // The Type overload reads every public field of ProviderActivity and casts each value to
      // string before adding it as an activity.
      AddGroup(ProvidersName, SecurityEntityTypes.Provider, typeof(ProviderActivity));
    }

    protected override async Task AddSecureEntities(SecurityPermissionGroupName groupName)
    {
      // Providers are not de-duplicated here, unlike in SecuritySourceInitialisation.AddSources,
      // so two providers sharing a name give two AddSecurableEntity calls.
      foreach (ICommandDispatcher provider in this.providerRepository.Providers)
      {
        SecurityEntityDto dto = CreateSecureEntity(groupName, provider.ProviderName, provider.ProviderName);
        securityService.AddSecurableEntity(dto, groupName);
      }

      await Task.FromResult(1);
    }
  }
}
