using System;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using Shared.Sources.DataServices;
using Shared.Sources.Interfaces;

namespace Shared.Sources.Services
{
    public sealed class GlobalSourceDefinitionUpdateHandler : IGlobalSourceDefinitionUpdateHandler
    {
        private readonly ISourceDataService sourceDataService;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;

        public GlobalSourceDefinitionUpdateHandler(ISourceDataService sourceDataService, ISourceDefinitionRepository sourceDefinitionRepository)
        {
            this.sourceDataService = sourceDataService;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
        }

        public async Task ProcessAddedGlobalSourceDefinitionAsync(string sourceDefinitionDatabaseId, bool excludeCurrentClientFromCallbacks = false)
        {
            var sourceDetails = await sourceDataService.GetSourceDefinitionByDatabaseIdAsync(sourceDefinitionDatabaseId);
            if (sourceDetails != null)
            {
                await sourceDefinitionRepository.AddSourceDefinitionAsync(sourceDetails, excludeCurrentClientFromCallbacks);
            }
            else
            {
                if (Debugger.IsAttached) Debugger.Break();
            }
        }

        public async Task ProcessDeletedGlobalSourceDefinitionAsync(Guid sourceDefinitionId, bool excludeCurrentClientFromCallbacks = false)
        {
            var sourceToDelete = sourceDefinitionRepository.SourceDefinitions.FirstOrDefault(s => s.SourceDefinitionId == sourceDefinitionId);
            if (sourceToDelete != null)
            {
                await sourceDefinitionRepository.DeleteSourceDefinitionAsync(sourceToDelete, excludeCurrentClientFromCallbacks);
            }
            else
            {
                if (Debugger.IsAttached) Debugger.Break();
            }
        }

        public async Task ProcessUpdatedGlobalSourceDefinitionAsync(string sourceDefinitionDatabaseId, bool excludeCurrentClientFromCallbacks = false)
        {
            var existingSourceDefinition = sourceDefinitionRepository.SourceDefinitions.FirstOrDefault(s => s.Id == sourceDefinitionDatabaseId);
            if (existingSourceDefinition != null)
            {
                var sourceDetails = await sourceDataService.GetSourceDefinitionByDatabaseIdAsync(sourceDefinitionDatabaseId);
                if (sourceDetails == null) return;
                existingSourceDefinition.UpdateFromExisting(sourceDetails);

                await sourceDefinitionRepository.UpdateSourceDefinitionAsync(existingSourceDefinition, excludeCurrentClientFromCallbacks);
            }
            else
            {
                if (Debugger.IsAttached) Debugger.Break();
            }
        }
    }
}
