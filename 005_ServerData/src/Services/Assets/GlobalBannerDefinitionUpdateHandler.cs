/*
 * Applies add, delete and update notifications for global banner definitions to the banner
 * definition repository, and closes affected banner regions. Add and update identify the
 * definition by its database id string and fetch the current copy from the asset data service.
 * Delete works from the definition Guid and checks only the repository. Banner regions are closed
 * after a delete, and when an update fails because a font is out of range. When the target record
 * cannot be found, nothing is changed, and an attached debugger is paused instead of an error
 * being raised.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility.Exceptions;
using Server.Domain.Models.Asset;
using Shared.Sources.Interfaces;

namespace Server.Data.Services.Assets
{
    public class GlobalBannerDefinitionUpdateHandler : IGlobalBannerDefinitionUpdateHandler
    {
        private readonly IAssetDataService assetDataService;
        private readonly IBannerDefinitionRepository bannerDefinitionRepository;
        private readonly ICloseBannerOperations closeBannerOperations;

        public GlobalBannerDefinitionUpdateHandler(
            IAssetDataService assetDataService,
            IBannerDefinitionRepository bannerDefinitionRepository,
            ICloseBannerOperations closeBannerOperations
        )
        {
            this.assetDataService = assetDataService;
            this.bannerDefinitionRepository = bannerDefinitionRepository;
            this.closeBannerOperations = closeBannerOperations;
        }

        public async Task ProcessAddedGlobalBannerDefinitionAsync(
            string bannerDefinitionDatabaseId,
            bool excludeCurrentClientFromCallbacks = false
        )
        {
            IBannerDefinition bannerDefinition = await this.assetDataService.GetBannerDefinitionByDatabaseIdAsync(
                                                     bannerDefinitionDatabaseId
                                                 );
            // A null result means the asset store has no record for that database id, so the
            // repository is left untouched and the call completes normally.
            if (bannerDefinition != null)
            {
                await this.bannerDefinitionRepository.AddBannerDefinitionAsync(bannerDefinition);
            }
            else if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        public async Task ProcessDeletedGlobalBannerDefinitionAsync(
            Guid bannerDefinitionId,
            bool excludeCurrentClientFromCallbacks = false
        )
        {
            // Existence is checked by BannerDefinitionId, the Guid, not by the database Id string
            // that the add and update paths use.
            if (this.bannerDefinitionRepository.BannerDefinitions.FirstOrDefault(
                    s => s.BannerDefinitionId == bannerDefinitionId
                ) != null)
            {
                await this.bannerDefinitionRepository.DeleteBannerDefinitionAsync(bannerDefinitionId);

                // This runs only after the repository delete completes, so if the delete throws,
                // no region is closed.
                await this.closeBannerOperations.CloseBannerRegionContainingDefinition(bannerDefinitionId);
            }
            else if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        public async Task ProcessUpdatedGlobalBannerDefinitionAsync(
            string bannerDefinitionDatabaseId,
            bool excludeCurrentClientFromCallbacks = false
        )
        {
            IBannerDefinition existingBannerDefinition = this.bannerDefinitionRepository.BannerDefinitions.FirstOrDefault(
                s => s.Id == bannerDefinitionDatabaseId
            );
            if (existingBannerDefinition != null)
            {
                IBannerDefinition updatedBannerDefinition =
                    await this.assetDataService.GetBannerDefinitionByDatabaseIdAsync(bannerDefinitionDatabaseId);

                // The repository's existing instance is refreshed from the newly loaded copy and
                // then handed back to the repository to be saved.
                existingBannerDefinition.Update(updatedBannerDefinition);

                try
                {
                    await this.bannerDefinitionRepository.UpdateBannerDefinitionAsync(existingBannerDefinition);
                }
                catch (BannerFontOutOfRangeException e)
                {
                    foreach (Guid bannerRegionId in e.RegionsToClose)
                    {
                        await this.closeBannerOperations.CloseBannerAsync(bannerRegionId, true);
                    }

                    throw;
                }
            }
            else if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
    }
}
