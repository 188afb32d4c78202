/*
 * Defines the persistence operations for banner and favourite definitions: bulk loading, saving,
 * deleting, and lookup by database id string. Banner definitions can also be looked up by their
 * definition Guid, and the update handlers use the database id lookups to fetch current copies.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Server.Domain.Models.Asset;

namespace Server.Data.Services.Assets
{
    public interface IAssetDataService
    {
        Task<List<IBannerDefinition>> GetAllBannerDefinitionsAsync();

        Task SaveBannerDefinitionAsync(IBannerDefinition bannerDefinition);

        Task<IBannerDefinition> GetBannerDefinitionsByDefinitionIdAsync(Guid definitionId);

        Task<IBannerDefinition> GetBannerDefinitionByDatabaseIdAsync(string databaseId);

        Task DeleteBannerDefinitionAsync(IBannerDefinition definition);

        Task<List<IFavouriteDefinition>> GetAllFavouriteDefinitionsAsync();

        Task<IFavouriteDefinition> GetFavouriteDefinitionByDatabaseIdAsync(string databaseId);

        Task SaveFavouriteDefinitionAsync(IFavouriteDefinition favouriteDefinition);

        Task DeleteFavouriteDefinitionAsync(IFavouriteDefinition definition);
    }
}
