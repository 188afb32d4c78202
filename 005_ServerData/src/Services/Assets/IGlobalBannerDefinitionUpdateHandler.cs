/*
 * Contract for applying global banner definition changes. Add and update identify the definition
 * by its database id string, while delete identifies it by its definition Guid.
 */
using System;
using System.Threading.Tasks;

namespace Server.Data.Services.Assets
{
    public interface IGlobalBannerDefinitionUpdateHandler
    {
        Task ProcessAddedGlobalBannerDefinitionAsync(
            string bannerDefinitionDatabaseId,
            bool excludeCurrentClientFromCallbacks = false
        );

        Task ProcessDeletedGlobalBannerDefinitionAsync(
            Guid bannerDefinitionId,
            bool excludeCurrentClientFromCallbacks = false
        );

        Task ProcessUpdatedGlobalBannerDefinitionAsync(
            string bannerDefinitionDatabaseId,
            bool excludeCurrentClientFromCallbacks = false
        );
    }
}
