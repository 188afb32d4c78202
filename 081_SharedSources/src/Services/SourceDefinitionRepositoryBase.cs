using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Sources.Definitions;
using Shared.Sources.Interfaces;

namespace Shared.Sources.Services
{
    /// <summary>
    /// Holds source definitions in memory, loaded from the document store; the callers save to and delete from the store
    /// themselves, this collection mirrors it. Each server tells of a change in its own way.
    /// </summary>
    public abstract class SourceDefinitionRepositoryBase : ISourceDefinitionRepository
    {
        private readonly SemaphoreSlim synchronisationSemaphore = new SemaphoreSlim(1, 1);

        private readonly ObservableCollection<ISourceDefinition> sourceDefinitions = new ObservableCollection<ISourceDefinition>();

        protected SourceDefinitionRepositoryBase()
        {
            SourceDefinitions = new ReadOnlyObservableCollection<ISourceDefinition>(sourceDefinitions);
        }

        public ReadOnlyObservableCollection<ISourceDefinition> SourceDefinitions { get; }

        public async Task InitialiseAsync()
        {
            await synchronisationSemaphore.WaitAsync();

            try
            {
                var storedDefinitions = await GetStoredSourceDefinitionsAsync();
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
                Add(sourceDefinition);

                await SourceDefinitionAddedAsync(sourceDefinition, excludeCurrentWallFromCallbacks);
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

                await SourceDefinitionDeletedAsync(existingDefinition, excludeCurrentWallFromCallbacks);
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
                    Add(sourceDefinition);
                    await SourceDefinitionAddedAsync(sourceDefinition, excludeCurrentClientFromCallbacks);
                    return;
                }

                if (existingDefinition != sourceDefinition)
                {
                    existingDefinition.UpdateFromExisting(sourceDefinition);
                }

                await SourceDefinitionUpdatedAsync(existingDefinition, excludeCurrentClientFromCallbacks);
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

        protected abstract Task<List<ISourceDefinition>> GetStoredSourceDefinitionsAsync();

        protected abstract Task SourceDefinitionAddedAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWall);

        protected abstract Task SourceDefinitionUpdatedAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWall);

        protected abstract Task SourceDefinitionDeletedAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWall);

        private void Add(ISourceDefinition sourceDefinition)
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
        }
    }
}
