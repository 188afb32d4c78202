using System.Collections.Generic;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Services;
using Server.Domain.Enums;
using Server.Domain.Models.Sources.Definitions;
using Shared.Sources.DataServices;
using Shared.Sources.Services;

namespace DesktopServer.Sources.Repositories
{
    /// <summary>
    /// The source definitions of all the walls that the desktop server serves; a change to a definition that the walls
    /// share is relayed to them through the internal callback hub, to all but the wall that made it where that is excluded
    /// </summary>
    public class SourceDefinitionRepository : SourceDefinitionRepositoryBase
    {
        private readonly ISourceDataService sourceDataService;

        private readonly IInternalCallbackHubService internalCallbackHubService;

        public SourceDefinitionRepository(ISourceDataService sourceDataService, IInternalCallbackHubService internalCallbackHubService)
        {
            this.sourceDataService = sourceDataService;
            this.internalCallbackHubService = internalCallbackHubService;
        }

        protected override Task<List<ISourceDefinition>> GetStoredSourceDefinitionsAsync()
        {
            return sourceDataService.GetAllSourceDefinitionsAsync();
        }

        protected override async Task SourceDefinitionAddedAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWall)
        {
            if (sourceDefinition.MediaLocation == MediaLocation.GlobalShared)
            {
                await internalCallbackHubService.GlobalSourceDefinitionAddedAsync(sourceDefinition.Id, excludeCurrentWall);
            }
        }

        protected override async Task SourceDefinitionUpdatedAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWall)
        {
            if (sourceDefinition.MediaLocation == MediaLocation.GlobalShared)
            {
                await internalCallbackHubService.GlobalSourceDefinitionUpdatedAsync(sourceDefinition.Id, excludeCurrentWall);
            }
        }

        protected override async Task SourceDefinitionDeletedAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWall)
        {
            if (sourceDefinition.MediaLocation == MediaLocation.GlobalShared)
            {
                await internalCallbackHubService.GlobalSourceDefinitionDeletedAsync(sourceDefinition.SourceDefinitionId, excludeCurrentWall);
            }
        }
    }
}
