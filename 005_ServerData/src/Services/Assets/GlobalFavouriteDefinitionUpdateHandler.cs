/*
 * Applies add and delete notifications for global favourite definitions to the favourite
 * definition repository. An add loads the definition from the asset data service by its database
 * id string and stores it only when it is found. A delete checks the repository for a matching
 * DefinitionId Guid before removing it. Missing records leave the repository unchanged and pause
 * an attached debugger rather than throwing.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Server.Domain.Models.Asset;
using Shared.Sources.Interfaces;

namespace Server.Data.Services.Assets
{
    public class GlobalFavouriteDefinitionUpdateHandler : IGlobalFavouriteDefinitionUpdateHandler
    {
        private readonly IAssetDataService assetDataService;
        private readonly IFavouriteDefinitionRepository favouriteDefinitionRepository;

        public GlobalFavouriteDefinitionUpdateHandler(
            IAssetDataService assetDataService,
            IFavouriteDefinitionRepository favouriteDefinitionRepository
        )
        {
            this.assetDataService = assetDataService;
            this.favouriteDefinitionRepository = favouriteDefinitionRepository;
        }

        public async Task ProcessAddedGlobalFavouriteDefinitionAsync(
            string favouriteDefinitionDatabaseId,
            bool excludeCurrentClientFromCallbacks = false
        )
        {
            IFavouriteDefinition favouriteDefinition =
                await this.assetDataService.GetFavouriteDefinitionByDatabaseIdAsync(favouriteDefinitionDatabaseId);
            // A null lookup result skips the add, so a definition missing from the asset store
            // never reaches the repository.
            if (favouriteDefinition != null)
            {
                await this.favouriteDefinitionRepository.AddFavouriteDefinitionAsync(favouriteDefinition);
            }
            else if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        public async Task ProcessDeletedGlobalFavouriteDefinitionAsync(
            Guid favouriteDefinitionId,
            bool excludeCurrentClientFromCallbacks = false
        )
        {
            // Only the repository's current contents are checked here; the asset data service is
            // not queried on delete.
            if (this.favouriteDefinitionRepository.FavouriteDefinitions.FirstOrDefault(
                    s => s.DefinitionId == favouriteDefinitionId
                ) != null)
            {
                await this.favouriteDefinitionRepository.DeleteFavouriteDefinitionAsync(favouriteDefinitionId);
            }
            else if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
    }
}
