using System.Collections.Generic;
using System.Threading.Tasks;
using Server.Domain.Models.Sources.Definitions;
using Server.WebAPI.InternalInterface.Services;
using Shared.Sources.DataServices;
using Shared.Sources.Services;

namespace Server.Service.WallController.Asset
{
	/// <summary>
	/// The source definitions of the current wall; its clients are told of each change unless the change is to pass them by.
	/// </summary>
	public class SourceDefinitionRepository : SourceDefinitionRepositoryBase
	{
		private readonly ISourceDataService sourceDataService;

		private readonly ICallbackHubService callbackHubService;

		public SourceDefinitionRepository(ISourceDataService sourceDataService, ICallbackHubService callbackHubService)
		{
			this.sourceDataService = sourceDataService;
			this.callbackHubService = callbackHubService;
		}

		protected override Task<List<ISourceDefinition>> GetStoredSourceDefinitionsAsync()
		{
			return sourceDataService.GetSourceDefinitionsAsync();
		}

		protected override async Task SourceDefinitionAddedAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWall)
		{
			if (!excludeCurrentWall)
			{
				await callbackHubService.SourceDefinitionAddedAsync(sourceDefinition);
			}
		}

		protected override async Task SourceDefinitionUpdatedAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWall)
		{
			if (!excludeCurrentWall)
			{
				await callbackHubService.SourceDefinitionUpdatedAsync(sourceDefinition);
			}
		}

		protected override async Task SourceDefinitionDeletedAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWall)
		{
			if (!excludeCurrentWall)
			{
				await callbackHubService.SourceDefinitionDeletedAsync(sourceDefinition.SourceDefinitionId);
			}
		}
	}
}
