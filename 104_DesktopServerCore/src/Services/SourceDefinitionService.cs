using System;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Services;
using Server.Domain.Enums;
using Server.Domain.Models.Sources.Definitions;
using Shared.Sources.DataServices;
using Shared.Sources.Interfaces;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// The desktop server's changes to source definitions (its RGB capture inputs): saved to the store, kept in the
    /// source definition repository, and, for a definition that all walls share, relayed to the walls through the
    /// internal callback hub
    /// </summary>
    public class SourceDefinitionService : ISourceDefinitionService
    {
        private readonly ISourceDataService sourceDataService;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly IInternalCallbackHubService internalCallbackHubService;

        public SourceDefinitionService(ISourceDataService sourceDataService, ISourceDefinitionRepository sourceDefinitionRepository, IInternalCallbackHubService internalCallbackHubService)
        {
            this.sourceDataService = sourceDataService;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.internalCallbackHubService = internalCallbackHubService;
        }

        public async Task AddSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            if (sourceDefinition.Lifetime == SourceDefinitionLifetime.Wall)
            {
                await sourceDataService.SaveSourceDefinitionAsync(sourceDefinition);
            }

            await sourceDefinitionRepository.AddSourceDefinitionAsync(sourceDefinition);

            if (sourceDefinition.MediaLocation == MediaLocation.GlobalShared)
            {
                await internalCallbackHubService.GlobalSourceDefinitionAddedAsync(sourceDefinition.Id);
            }
        }

        public async Task DeleteSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            foreach (var childSourceDefinition in sourceDefinitionRepository.GetChildSourcesForSourceDefinition(sourceDefinition))
            {
                await DeleteSourceDefinitionAsync(childSourceDefinition);
            }

            if (sourceDefinition.Lifetime == SourceDefinitionLifetime.Wall)
            {
                await sourceDataService.DeleteSourceDefinitionAsync(sourceDefinition);
            }

            await sourceDefinitionRepository.DeleteSourceDefinitionAsync(sourceDefinition);

            if (sourceDefinition.MediaLocation == MediaLocation.GlobalShared)
            {
                await internalCallbackHubService.GlobalSourceDefinitionDeletedAsync(sourceDefinition.SourceDefinitionId);
            }
        }

        public async Task UpdateSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            if (sourceDefinition.Lifetime == SourceDefinitionLifetime.Wall)
            {
                await sourceDataService.SaveSourceDefinitionAsync(sourceDefinition);
            }
            else
            {
                // A definition that is no longer kept for the wall leaves the store
                var existingSourceDefinition = await sourceDataService.GetSourceDefinitionByDatabaseIdAsync(sourceDefinition.Id);
                if (existingSourceDefinition?.Lifetime == SourceDefinitionLifetime.Wall)
                {
                    await sourceDataService.DeleteSourceDefinitionAsync(existingSourceDefinition);
                }
            }

            await sourceDefinitionRepository.UpdateSourceDefinitionAsync(sourceDefinition);

            if (sourceDefinition.MediaLocation == MediaLocation.GlobalShared)
            {
                await internalCallbackHubService.GlobalSourceDefinitionUpdatedAsync(sourceDefinition.Id);
            }
        }

        public async Task UpdateRgbStreamingSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            if (!(await sourceDataService.GetSourceDefinitionByDatabaseIdAsync(sourceDefinition.Id) is RgbSourceDefinition))
            {
                throw new InvalidOperationException();
            }

            await UpdateSourceDefinitionAsync(sourceDefinition);
        }
    }
}
