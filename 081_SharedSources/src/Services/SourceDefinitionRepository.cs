using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Castle.MicroKernel;
using Core.Utility;
using Server.Domain.Models.Sources.Definitions;
using Server.WebAPI.InternalInterface.Services;
using Shared.Sources.DataServices;
using Shared.Sources.Interfaces;

namespace Shared.Sources.Services
{
    /// <summary>
    /// Holds the source definitions of the current wall in memory, loaded from the document store through
    /// <see cref="ISourceDataService"/>; the callers save to and delete from the store themselves, this collection mirrors it.
    /// </summary>
    public class SourceDefinitionRepository : ISourceDefinitionRepository
    {
        private readonly SemaphoreSlim synchronisationSemaphore = new SemaphoreSlim(1, 1);

        private readonly ISourceDataService sourceDataService;

        private readonly IKernel kernel;

        private readonly ObservableCollection<ISourceDefinition> sourceDefinitions = new ObservableCollection<ISourceDefinition>();

        public SourceDefinitionRepository(ISourceDataService sourceDataService, IKernel kernel)
        {
            this.sourceDataService = sourceDataService;
            this.kernel = kernel;
            SourceDefinitions = new ReadOnlyObservableCollection<ISourceDefinition>(sourceDefinitions);
        }

        public ReadOnlyObservableCollection<ISourceDefinition> SourceDefinitions { get; }

        public async Task InitialiseAsync()
        {
            await synchronisationSemaphore.WaitAsync();

            try
            {
                var storedDefinitions = await sourceDataService.GetSourceDefinitionsAsync();
                foreach (var sourceDefinition in storedDefinitions)
                {
                    sourceDefinitions.Add(sourceDefinition);
                }
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        public async Task AddSourceDefinitionAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWallFromCallbacks = false)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            await synchronisationSemaphore.WaitAsync();

            try
            {
                // A child made before its parent was retrieved is attached to it here
                if (sourceDefinition is IChildSourceDefinition child && child.ParentSourceDefinition == null)
                {
                    var parent = GetSourceDefinitionById(child.ParentSourceDefinitionId);
                    if (parent != null)
                    {
                        child.SetParent(parent);
                    }
                }

                sourceDefinitions.Add(sourceDefinition);

                await NotifyClientsAsync(callbackHubService => callbackHubService.SourceDefinitionAddedAsync(sourceDefinition), excludeCurrentWallFromCallbacks);
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        public async Task DeleteSourceDefinitionAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWallFromCallbacks = false)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            await synchronisationSemaphore.WaitAsync();

            try
            {
                var existingDefinition = sourceDefinitions.FirstOrDefault(x => x.SourceDefinitionId == sourceDefinition.SourceDefinitionId);
                if (existingDefinition == null)
                {
                    return;
                }

                sourceDefinitions.Remove(existingDefinition);

                await NotifyClientsAsync(callbackHubService => callbackHubService.SourceDefinitionDeletedAsync(existingDefinition.SourceDefinitionId), excludeCurrentWallFromCallbacks);
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        public async Task UpdateSourceDefinitionAsync(ISourceDefinition sourceDefinition, bool excludeCurrentClientFromCallbacks = false)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            await synchronisationSemaphore.WaitAsync();

            try
            {
                var existingDefinition = sourceDefinitions.FirstOrDefault(x => x.SourceDefinitionId == sourceDefinition.SourceDefinitionId);
                if (existingDefinition == null)
                {
                    sourceDefinitions.Add(sourceDefinition);
                    await NotifyClientsAsync(callbackHubService => callbackHubService.SourceDefinitionAddedAsync(sourceDefinition), excludeCurrentClientFromCallbacks);
                    return;
                }

                if (existingDefinition != sourceDefinition)
                {
                    existingDefinition.UpdateFromExisting(sourceDefinition);
                }

                await NotifyClientsAsync(callbackHubService => callbackHubService.SourceDefinitionUpdatedAsync(existingDefinition), excludeCurrentClientFromCallbacks);
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        public IFileBasedSourceDefinition GetSourceDefinitionByFilepath(string filepath)
        {
            return SourceDefinitions.OfType<IFileBasedSourceDefinition>()
                .FirstOrDefault(x => string.Equals(x.Filepath?.FullName, filepath, StringComparison.OrdinalIgnoreCase));
        }

        public ISourceDefinition GetSourceDefinitionByIdentity(string identityPattern, string providerName)
        {
            // A cropped child carries its parent's identity: the parent is the one looked for
            return SourceDefinitions.FirstOrDefault(x => !(x is IChildSourceDefinition) && x.ProviderName == providerName && x.Identity == identityPattern);
        }

        public ISourceDefinition GetSourceDefinitionById(Guid sourceDefinitionId)
        {
            return SourceDefinitions.FirstOrDefault(x => x.SourceDefinitionId == sourceDefinitionId);
        }

        public List<ISourceDefinition> GetChildSourcesForSourceDefinition(ISourceDefinition parentSourceDefinition)
        {
            return SourceDefinitions.OfType<IChildSourceDefinition>()
                .Where(x => x.ParentSourceDefinitionId == parentSourceDefinition.SourceDefinitionId)
                .Cast<ISourceDefinition>()
                .ToList();
        }

        public ISourceDefinition GetDuplicateSourceDefinition(ISourceDefinition sourceDefinition)
        {
            return SourceDefinitions.FirstOrDefault(x => x.SourceDefinitionId != sourceDefinition.SourceDefinitionId && x.EqualsIdentity(sourceDefinition));
        }

        /// <summary>
        /// Tells the wall's clients of a change where the server registers the callback hub (the wall server does); it is
        /// taken when used, as it reaches this repository itself through its translators.
        /// </summary>
        private async Task NotifyClientsAsync(Func<ICallbackHubService, Task> callback, bool excludeCurrentWall)
        {
            if (!excludeCurrentWall && kernel.HasComponent(typeof(ICallbackHubService)))
            {
                await callback(kernel.Resolve<ICallbackHubService>());
            }
        }
    }
}
