/*
 * Contract for applying global favourite definition changes, with adds keyed by database id string
 * and deletes keyed by definition Guid, and no update operation.
 */
using System;
using System.Threading.Tasks;

namespace Server.Data.Services.Assets
{
    public interface IGlobalFavouriteDefinitionUpdateHandler
    {
        Task ProcessAddedGlobalFavouriteDefinitionAsync(
            string favouriteDefinitionDatabaseId,
            bool excludeCurrentClientFromCallbacks = false
        );

        Task ProcessDeletedGlobalFavouriteDefinitionAsync(
            Guid favouriteDefinitionId,
            bool excludeCurrentClientFromCallbacks = false
        );
    }
}
