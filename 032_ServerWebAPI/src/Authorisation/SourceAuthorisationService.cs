/*
 * Applies URM checks to source definitions, providers and display regions. Each check is skipped
 * when the lazily cached URM flag is false. Otherwise a request naming the current user goes to
 * IAuthorisationService.AuthoriseActivity; for the list filter, the request names the given user
 * instead. UserCanEditSourcePropertiesForProvider converts UnauthorisedActivityException into
 * false, while the other authorise methods let whatever AuthoriseActivity throws propagate.
 * CreateSecurityEntityForSourceDefinition registers top-level definitions under the permission
 * group named after their provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using Core.Utility.Network;
using Server.Core.Interface.Services;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Authorisation.Authorisers.Providers.Requests;
using Server.Service.WallController.Authorisation.Authorisers.Sources.Requests;
using Server.Service.WallController.Interface.Authorisation;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Sources.Requests;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Sources.Responses;
using Server.Service.WallController.Interface.Authorisation.Exceptions;
using Server.Service.WallController.SecurityService;
using Server.WebAPI.Interface.Authorisation;
using SecurityInfrastructure;
using SecurityInfrastructure.Entities;
using Shared.Licensing.Interface.Services;

namespace Server.WebAPI.Authorisation
{
    public class SourceAuthorisationService : ISourceAuthorisationService
    {
        private readonly IAuthorisationService authorisationService;
        private readonly ISecurityAdminService securityAdminService;
        private readonly IServerIdentityService serverIdentityService;
        private readonly IUserPrincipalProxy userPrincipalProxy;
        /// <summary>
        /// Read once on first use and cached; later changes to URM state are not picked up by this
        /// instance.
        /// </summary>
        private readonly Lazy<bool> urmActive;
        private readonly Lazy<string> hostName;

        public SourceAuthorisationService(IAuthorisationService authorisationService,
            IDnsHostNameWrapper dnsHostNameWrapper,
            ISecurityAdminService securityAdminService,
            ISecurityStatusService securityStatusService,
            IServerIdentityService serverIdentityService,
            IUserPrincipalProxy userPrincipalProxy)
        {
            this.authorisationService = authorisationService;
            this.securityAdminService = securityAdminService;
            this.serverIdentityService = serverIdentityService;
            this.userPrincipalProxy = userPrincipalProxy;
            this.hostName = new Lazy<string>(() => dnsHostNameWrapper.HostName);
            this.urmActive = new Lazy<bool>(() => securityStatusService.IsUrmActive);
        }

        /// <summary>
        /// Pass-through when URM is inactive. Otherwise the result must be a
        /// ReadAllSourcesAuthorisationResponse; a null or other response type ends in
        /// InvalidOperationException rather than an empty list.
        /// </summary>
        public IEnumerable<ISourceDefinition> ApplySourceDefinitionsSecurityFilter(string userPrincipalName, IEnumerable<ISourceDefinition> sourceDefinitions)
        {
            if (!urmActive.Value)
            {
                return sourceDefinitions;
            }

            var request = new ReadAllSourcesAuthorisationRequest(userPrincipalName, sourceDefinitions);
            var response = authorisationService.AuthoriseActivity(request) as ReadAllSourcesAuthorisationResponse;

            if (response != null)
            {
                return response.AuthorisedSources;
            }

            throw new InvalidOperationException("Sources authorisation failed");
        }

        /// <summary>
        /// Authorisation is by provider name alone, so the check covers adding any source from that
        /// provider.
        /// </summary>
        public void AuthoriseAddSourceDefinition(string providerName)
        {
            if (!urmActive.Value)
            {
                return;
            }

            var request = new AddProviderSourceRequest(userPrincipalProxy.GetCurrentUserPrincipalName(), providerName);
            authorisationService.AuthoriseActivity(request);
        }

        public void AuthoriseDeleteSourceDefinition(ISourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            if (!urmActive.Value)
            {
                return;
            }

            var request = new RemoveSourceAuthorisationRequest(userPrincipalProxy.GetCurrentUserPrincipalName(), sourceDefinition);
            authorisationService.AuthoriseActivity(request);
        }

        /// <summary>
        /// Builds a ManipulateSourceRequest from the whole display region, after a null guard that
        /// runs regardless of URM state.
        /// </summary>
        public void AuthoriseManipulateDisplayRegion(IDisplayRegion displayRegion)
        {
            ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));

            if (!urmActive.Value)
            {
                return;
            }

            var request = new ManipulateSourceRequest(userPrincipalProxy.GetCurrentUserPrincipalName(), displayRegion);
            authorisationService.AuthoriseActivity(request);
        }

        public void CreateSecurityEntityForSourceDefinition(ISourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            // Child and quant definitions get no securable entity of their own; only other
            // definition kinds are registered.
            if (!urmActive.Value || sourceDefinition is IChildSourceDefinition || sourceDefinition is IQuantSourceDefinition)
            {
                return;
            }

            var securityGroups = securityAdminService.GetAllPermissionGroupNames();
            // First throws InvalidOperationException when no permission group's name equals the
            // provider name, so each provider needs a matching group before its sources can be
            // registered. Example: ProviderName "Web" requires a group named "Web".
            var sourceSecurityGroup = securityGroups.First(group => group.Name == sourceDefinition.ProviderName);

            // The entity type comes from the matched group's ItemType; the identity, display name
            // and provider name come from the definition.
            var securityEntity =
                new SecurityEntityDto(sourceDefinition.Identity, sourceDefinition.Name, sourceSecurityGroup.ItemType,
                    serverIdentityService.ServerIdentity.WallName, serverIdentityService.ServerIdentity.WallPort.ToString(),
                    hostName.Value)
                {
                    ProviderName = sourceDefinition.ProviderName
                };

            securityAdminService.AddSecurableEntity(securityEntity, sourceSecurityGroup);
        }

        /// <summary>
        /// Returns a yes/no answer instead of throwing: true when URM is inactive or the request
        /// passes, false on UnauthorisedActivityException. Any other exception still propagates to
        /// the caller.
        /// </summary>
        public bool UserCanEditSourcePropertiesForProvider(string providerName)
        {
            if (!urmActive.Value)
            {
                return true;
            }

            try
            {
                var request = new EditProviderSourceRequest(
                    userPrincipalProxy.GetCurrentUserPrincipalName(),
                    providerName);

                authorisationService.AuthoriseActivity(request);
                return true;
            }
            catch (UnauthorisedActivityException)
            {
                return false;
            }
        }
    }
}
