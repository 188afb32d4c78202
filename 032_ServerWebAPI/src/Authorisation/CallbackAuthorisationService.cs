/*
 * Works out which callback hub connections may be told about a change to a layout, source
 * definition or template, and filters a source-definition list for one connection. When URM is
 * inactive, nothing is filtered: every connection id is returned, or the source-definition list is
 * returned as given. When URM is active, each client's UPN claim is passed to the matching
 * authorisation service's security filter. A client without a UPN claim, or an unknown connection
 * id, gets nothing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Core.Utility;

namespace Server.WebAPI.Authorisation
{
    using System.Security.Claims;
    using InternalInterface.Hubs;
    using WebAPI.Interface.Authorisation;
    using WebAPI.Interface.Models.Enums;
    using Server.Data;
    using Server.Domain.Models.Sources;
    using Shared.Data;
    using Shared.Licensing.Interface.Services;
    using Exceptions;
    using Server.Domain.Models.Layouts;
    using Server.Domain.Models.Sources.Definitions;
    using Server.Domain.Models.Templates;

    public class CallbackAuthorisationService : ICallbackAuthorisationService
    {
        private readonly ICallbackHubConnectedClientService callbackHubConnectedClientService;
        private readonly ILayoutAuthorisationService layoutAuthorisationService;
        private readonly ISourceAuthorisationService sourceAuthorisationService;
        private readonly ITemplateAuthorisationService templateAuthorisationService;
        /// <summary>
        /// Whether URM is active is read from the security status service on first use and then
        /// cached, so this instance never sees later changes to that status.
        /// </summary>
        private Lazy<bool> urmActive;

        public CallbackAuthorisationService(
            ICallbackHubConnectedClientService callbackHubConnectedClientService,
            ILayoutAuthorisationService layoutAuthorisationService,
            ISecurityStatusService securityStatusService,
            ISourceAuthorisationService sourceAuthorisationService,
            ITemplateAuthorisationService templateAuthorisationService)
        {
            this.callbackHubConnectedClientService = callbackHubConnectedClientService;
            this.layoutAuthorisationService = layoutAuthorisationService;
            this.sourceAuthorisationService = sourceAuthorisationService;
            this.templateAuthorisationService = templateAuthorisationService;
            urmActive = new Lazy<bool>(() => securityStatusService.IsUrmActive);
        }

        public List<string> GetAuthorisedConnectionsForLayoutCallback(Layout layout)
        {
            ValueGuard.ThrowIfNull(layout, nameof(layout));

            // The item is wrapped in a one-item list so that the collection-based security filter
            // can be reused; GetAuthorisation reads a result count of 1 as meaning this item is
            // visible.
            var layouts = new List<Layout> { layout };
            return this.GetAuthorisation(upn => this.layoutAuthorisationService.ApplyLayoutsSecurityFilter(upn, layouts));
        }

        public List<string> GetAuthorisedConnectionsForSourceDefinitionCallback(ISourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            var sourceDefinitions = new List<ISourceDefinition> { sourceDefinition };
            return this.GetAuthorisation(upn => this.sourceAuthorisationService.ApplySourceDefinitionsSecurityFilter(upn, sourceDefinitions));
        }

        public List<string> GetAuthorisedConnectionsForTemplateCallback(Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            var templates = new List<Template> { template };
            return this.GetAuthorisation(upn => this.templateAuthorisationService.ApplyTemplatesSecurityFilter(upn, templates));
        }

        // this filter will be used in the custom sources callback(filtered the same way as in the GetFilteredSourceDefinitions query)
        public List<ISourceDefinition> GetFilteredSourceDefinitionsForCallback(string connectionId, List<ISourceDefinition> sourceDefinitions)
        {
            // if urm is not active - return all source definitions
            if (!this.urmActive.Value) return sourceDefinitions;

            // An unknown connection id gives an empty list rather than an error, so that caller
            // receives no source definitions.
            if (!this.callbackHubConnectedClientService.ConnectedClients.TryGetValue(connectionId, out var client)) return new List<ISourceDefinition>();

            var currentUpn = client.Claims.FirstOrDefault(c => c.Type == ClaimTypes.Upn)?.Value;

            if (string.IsNullOrEmpty(currentUpn)) return new List<ISourceDefinition>();

            return this.sourceAuthorisationService.ApplySourceDefinitionsSecurityFilter(currentUpn, sourceDefinitions).ToList();
        }

        /// <summary>
        /// Calls authorisationFunc once for each connected client, passing that client's UPN. For
        /// example, with three clients where one has no UPN claim, one gets one item back and one
        /// gets none, only the second client's connection id is returned.
        /// </summary>
        private List<string> GetAuthorisation<T>(Func<string, IEnumerable<T>> authorisationFunc)
        {
            // if urm is not active - send to all clients
            if (!this.urmActive.Value) return this.callbackHubConnectedClientService.ConnectedClients.Keys.ToList();

            var authorisedConnections = new List<string>();

            foreach (var client in this.callbackHubConnectedClientService.ConnectedClients)
            {
                var currentUpn = client.Value.Claims.FirstOrDefault(c => c.Type == ClaimTypes.Upn)?.Value;

                // Clients with a missing or empty UPN claim cannot be filtered, so they are left
                // out rather than sent the callback.
                if (string.IsNullOrEmpty(currentUpn)) continue;

                var itemsVisible = authorisationFunc(currentUpn);

                // Each caller passes a one-item list, so a count of exactly 1 means that item
                // passed the filter for this user.
                if (itemsVisible.Count() == 1) authorisedConnections.Add(client.Key);
            }

            return authorisedConnections;
        }
    }
}
