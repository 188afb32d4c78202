using System;
using System.Threading.Tasks;
using Server.Domain.Enums;
using Server.Domain.Models.Sources.Definitions;
using Shared.Sources.DataServices;
using Shared.Sources.Interfaces;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// The desktop server's changes to source definitions (its RGB capture inputs): saved to the store and kept in the
    /// source definition repository, which relays a definition that all walls share to the walls
    /// </summary>
    public class SourceDefinitionService : ISourceDefinitionService
    {
        private readonly ISourceDataService sourceDataService;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;

        public SourceDefinitionService(ISourceDataService sourceDataService, ISourceDefinitionRepository sourceDefinitionRepository)
        {
            this.sourceDataService = sourceDataService;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
        }

        public async Task AddSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            if (sourceDefinition.Lifetime == SourceDefinitionLifetime.Wall)
            {
                await sourceDataService.SaveSourceDefinitionAsync(sourceDefinition);
            }

            await sourceDefinitionRepository.AddSourceDefinitionAsync(sourceDefinition);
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
