/*
 * Holds the provider command dispatchers keyed by provider name and finds the one that serves a
 * given name, source definition, source instance or source initialiser. InitialiseAsync must run
 * first: it initialises provider configuration from the document store, adds each dispatcher,
 * drops any whose own initialisation fails, then initialises OSD variables and raises
 * InitialisationComplete. Until then the map is empty, so every lookup throws. AuthorisedProviders
 * narrows the list for the current user by asking the authorisation service about each provider.
 */
using Core.Utility;
using Diagnostics.Logging;
using SecurityInfrastructure;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Interface.Authorisation;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Providers.Requests;
using Server.Service.WallController.Interface.Authorisation.Exceptions;
using Shared.Data.Interfaces;
using Shared.Sources.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Server.Core.Interface.Repositories;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;

namespace Server.Service.WallController.Services
{
    public class ProviderRepository : IProviderRepository
    {
        /// <summary>
        /// Keyed by ProviderName exactly as given, so keys are case-sensitive; a later dispatcher
        /// with the same name replaces the earlier one.
        /// </summary>
        private readonly ConcurrentDictionary<string, ICommandDispatcher> availableProviders;
        private readonly IUserPrincipalProxy userPrincipalProxy;
        private readonly IProviderConfigurationService providerConfigurationService;
        private readonly IAuthorisationService authorisationService;
        private readonly IDocumentStoreHolder documentStoreHolder;
        private readonly IOsdVariableRepository osdVariableRepository;
        /// <summary>
        /// Copy of the dispatchers passed to InitialiseAsync, taken so that the input sequence is
        /// enumerated only once.
        /// </summary>
        private List<ICommandDispatcher> commandDispatchers;

        public ProviderRepository(IAuthorisationService authorisationService, IDocumentStoreHolder documentStoreHolder
            , IProviderConfigurationService providerConfigurationService, IUserPrincipalProxy userPrincipalProxy, IOsdVariableRepository osdVariableRepository)
        {
            // Only these two dependencies are checked; the other three are stored as given.
            ValueGuard.ThrowIfNull(userPrincipalProxy, "userPrincipalProxy");
            ValueGuard.ThrowIfNull(authorisationService, "authorisationService");
            this.userPrincipalProxy = userPrincipalProxy;
            this.providerConfigurationService = providerConfigurationService;
            this.authorisationService = authorisationService;
            this.documentStoreHolder = documentStoreHolder;
            this.osdVariableRepository = osdVariableRepository;

            availableProviders = new ConcurrentDictionary<string, ICommandDispatcher>();
        }

        /// <summary>
        /// Builds a fresh list on every call. When the current principal name is null, no check is
        /// made and every provider is returned. A provider whose check throws
        /// UnauthorisedActivityException is left out silently; any other exception propagates to
        /// the caller.
        /// </summary>
        private IEnumerable<ICommandDispatcher> GetAuthorisedProviders()
        {
            var providersToReturn = new List<ICommandDispatcher>();
            var principalName = this.userPrincipalProxy.GetCurrentUserPrincipalName();

            foreach (var item in availableProviders)
                try
                {
                    if (principalName != null)
                        authorisationService.AuthoriseActivity(
                            new ViewProviderAuthorisationRequest(principalName, item.Value.ProviderName));

                    providersToReturn.Add(item.Value);
                }
                catch (UnauthorisedActivityException)
                {
                }

            return providersToReturn;
        }

        public event EventHandler InitialisationComplete;

        /// <summary>
        /// Evaluated on each access, so the authorisation checks run again every time it is read.
        /// </summary>
        public IEnumerable<ICommandDispatcher> AuthorisedProviders => GetAuthorisedProviders();

        /// <summary>
        /// A view of the dictionary's values, unfiltered by user permissions.
        /// </summary>
        public IEnumerable<ICommandDispatcher> Providers => availableProviders.Values;

        public async Task InitialiseAsync(IEnumerable<ICommandDispatcher> commandDispatchers)
        {
            this.commandDispatchers = commandDispatchers.ToList();

            // Provider configuration is initialised before any dispatcher is initialised.
            await providerConfigurationService.InitialiseAsync(documentStoreHolder.Store);

            foreach (var provider in this.commandDispatchers)
            {
                // The dispatcher is added before its own initialisation runs, so it is already
                // listed while that initialisation is in progress.
                availableProviders.AddOrUpdate(provider.ProviderName, provider, (k, v) => provider);

                // A dispatcher whose InitializeAsync returns false is removed by name. If it had
                // replaced an earlier dispatcher of the same name, that name disappears entirely.
                if (await provider.InitializeAsync())
                    continue;

                NativeDiagnostics.Log(provider.ProviderName + " failed to initialize correctly.");
                availableProviders.TryRemove(provider.ProviderName, out _);
            }

            // Runs only after every dispatcher has been handled, so subscribers to
            // InitialisationComplete see the final provider set.
            await osdVariableRepository.Initialise();
            InitialisationComplete?.Invoke(this, EventArgs.Empty);

            NativeDiagnostics.Log("DispatcherRepository Initialized");
        }

        public ICommandDispatcher FindProviderByName(string providerName)
        {
            ValueGuard.ThrowIfNullOrEmpty(providerName, nameof(providerName));
            // The comparison is case-insensitive, so "VNC" finds a provider registered as "vnc".
            // It is a linear scan that returns the first match in dictionary order.
            var foundProvider = Providers.FirstOrDefault(x => x.ProviderName.ToLower() == providerName.ToLower());

            if (foundProvider != null) return foundProvider;

            NativeDiagnostics.Log($"Dispatcher for {providerName} cannot be found");
            // A missing provider throws NotSupportedException rather than returning null, so
            // callers never get null back.
            throw new NotSupportedException($"Dispatcher for {providerName} cannot be found");
        }

        public ICommandDispatcher FindProviderBySourceDefinition(ISourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));
            return FindProviderByName(sourceDefinition.ProviderName);
        }
        
        /// <summary>
        /// Resolves through the instance's source definition, so a null SourceDefinition is stopped
        /// by the null guard in FindProviderBySourceDefinition.
        /// </summary>
        public ICommandDispatcher FindProviderBySourceInstance(ISourceInstance sourceInstance)
        {
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            return FindProviderBySourceDefinition(sourceInstance.SourceDefinition);
        }

        public ICommandDispatcher FindProviderBySourceInitialiser(ISourceInitialiser sourceInitialiser)
        {
            ValueGuard.ThrowIfNull(sourceInitialiser, nameof(sourceInitialiser));
            return FindProviderByName(sourceInitialiser.ProviderName);
        }
    }
}
