/*
 * Reads, saves and deletes banner and favourite asset documents in a RavenDB store, converting
 * between the stored data classes and the definition interfaces through the two injected
 * translation services. Each method opens and disposes its own async session, so calls share no
 * session or change-tracking state. Every read keeps only documents whose WallId is the empty Guid
 * or the provider's current wall, so assets without a wall are visible to every wall. Saves stamp
 * LastUpdated, store and commit, then copy the store-assigned id back onto the caller's
 * definition.
 */
using Core.Utility;
using Core.Utility.Extensions;
using Raven.Client.Documents;
using Server.Data.Translators.Asset;
using Server.Domain.Models.Asset;
using Shared.Data.Interfaces;
using Shared.Data.Models.Assets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Data.Services.Assets
{
    public class AssetDataService : IAssetDataService
    {
        private readonly IBannerTranslationService bannerTranslationService;
        private readonly IDocumentStoreHolder documentStoreHolder;
        private readonly IFavouriteTranslationService favouriteTranslationService;
        /// <summary>
        /// Read inside each query predicate rather than cached here, so each query uses the wall id
        /// the provider reports at that time.
        /// </summary>
        private readonly Core.Utility.Interfaces.IWallIdProvider wallIdProvider;

        public AssetDataService(
            IBannerTranslationService bannerTranslationService,
            IDocumentStoreHolder documentStoreHolder,
            IFavouriteTranslationService favouriteTranslationService,
            Core.Utility.Interfaces.IWallIdProvider wallIdProvider
            )
        {
            this.bannerTranslationService = bannerTranslationService;
            this.documentStoreHolder = documentStoreHolder;
            this.favouriteTranslationService = favouriteTranslationService;
            this.wallIdProvider = wallIdProvider;
        }

        public async Task<List<IBannerDefinition>> GetAllBannerDefinitionsAsync()
        {
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                // The "Assets" collection holds mixed asset types: every in-scope asset is loaded
                // and OfType keeps only banners in memory, so favourites are fetched and then
                // dropped.
                List<BannerData> banners =
                    (await session.Query<AssetBase>("Assets")
                        .Where(s => s.WallId == default(Guid) || s.WallId == wallIdProvider.WallId)
                        .ToListAsync().WithOperationContext())
                        .OfType<BannerData>()
                        .ToList();

                return bannerTranslationService.TranslateBannersToBannerDefinitions(banners);
            }
        }

        public async Task<IBannerDefinition> GetBannerDefinitionsByDefinitionIdAsync(
            Guid definitionId)
        {
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                // Unlike the database-id lookup, this query does not wait for non-stale results.
                BannerData banner =
                    await session.Query<BannerData>("Assets")
                        .Where(s => s.WallId == default(Guid) || s.WallId == wallIdProvider.WallId)
                        .FirstOrDefaultAsync(x => x.BannerDefinitionId == definitionId);

                // A missing match gives null rather than an exception, and the translator is never
                // called with null.
                return banner == null
                    ? null
                    : bannerTranslationService.TranslateBannerBaseToBannerDefinition(
                        banner);
            }
        }

        public async Task<IBannerDefinition> GetBannerDefinitionByDatabaseIdAsync(
            string databaseId)
        {
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                // Waits up to one second for non-stale results, so a banner saved just before can
                // still be found by its id. The wall filter still applies, so an id belonging to
                // another wall gives null.
                BannerData banner =
                    await session.Query<BannerData>("Assets")
                        .Customize(x => x.WaitForNonStaleResults(TimeSpan.FromSeconds(1)))
                        .Where(s => s.WallId == default(Guid) || s.WallId == wallIdProvider.WallId)
                        .FirstOrDefaultAsync(x => x.Id == databaseId);

                return banner == null
                    ? null
                    : bannerTranslationService.TranslateBannerBaseToBannerDefinition(
                        banner);
            }
        }

        public async Task SaveBannerDefinitionAsync(IBannerDefinition bannerDefinition)
        {
            BannerData banner =
                bannerTranslationService.TranslateBannerDefinitionToBannerData(bannerDefinition);

            // Uses local server time, not UTC.
            banner.LastUpdated = DateTime.Now;

            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                // RavenDB assigns an id to the document here when it has none; nothing is written
                // until SaveChangesAsync commits.
                await session.StoreAsync(banner).WithOperationContext();

                await session.SaveChangesAsync().WithOperationContext();
            }

            // Only a new definition without an id receives the generated id, so the caller can
            // refer to the stored document afterwards; an existing id is left untouched.
            if (string.IsNullOrEmpty(bannerDefinition.Id))
            {
                bannerDefinition.Id = banner.Id;
            }
        }

        public async Task DeleteBannerDefinitionAsync(IBannerDefinition definition)
        {
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                // Deletes by document id alone, with no wall check. The removal takes effect only
                // when the following SaveChangesAsync commits.
                session.Delete(definition.Id);

                await session.SaveChangesAsync().WithOperationContext();
            }
        }

        public async Task<List<IFavouriteDefinition>> GetAllFavouriteDefinitionsAsync()
        {
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                // Same pattern as the banner list: all in-scope assets are loaded, then filtered
                // to FavouriteData in memory.
                List<FavouriteData> favourites =
                    (await session.Query<AssetBase>("Assets")
                    .Where(s => s.WallId == default(Guid) || s.WallId == wallIdProvider.WallId)
                    .ToListAsync().WithOperationContext())
                    .OfType<FavouriteData>().ToList();

                return favouriteTranslationService.TranslateFavouritesToFavouriteDefinitions(
                    favourites);
            }
        }

        public async Task<IFavouriteDefinition> GetFavouriteDefinitionByDatabaseIdAsync(
            string databaseId)
        {
            // A null or empty id throws before any session is opened.
            ValueGuard.ThrowIfNullOrEmpty(databaseId, nameof(databaseId));

            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                // Waits up to one second for non-stale results and applies the same wall scoping,
                // so an id from another wall gives null.
                FavouriteData result =
                    await session.Query<FavouriteData>("Assets")
                        .Customize(x => x.WaitForNonStaleResults(TimeSpan.FromSeconds(1)))
                        .Where(s => s.WallId == default(Guid) || s.WallId == wallIdProvider.WallId)
                        .FirstOrDefaultAsync(x => x.Id == databaseId);

                return result == null
                    ? null
                    : favouriteTranslationService.TranslateFavouriteBaseToFavouriteDefinition(
                        result);
            }
        }

        public async Task SaveFavouriteDefinitionAsync(IFavouriteDefinition favouriteDefinition)
        {
            // A null definition throws before translation, so the translator never receives null.
            ValueGuard.ThrowIfNull(favouriteDefinition, nameof(favouriteDefinition));

            FavouriteData favourite =
                favouriteTranslationService.TranslateFavouriteDefinitionToFavouriteData(
                    favouriteDefinition);

            // Stamped after translation, so it overwrites whatever value the translator copied
            // across.
            favourite.LastUpdated = DateTime.Now;

            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                // Store and commit happen in a single session; a failed commit throws, and the id
                // copy-back below is skipped.
                await session.StoreAsync(favourite).WithOperationContext();

                await session.SaveChangesAsync().WithOperationContext();
            }

            if (string.IsNullOrEmpty(favouriteDefinition.Id))
            {
                // Gives a new favourite the id generated by the store so that later saves update
                // the same document.
                favouriteDefinition.Id = favourite.Id;
            }
        }

        public async Task DeleteFavouriteDefinitionAsync(IFavouriteDefinition definition)
        {
            // Rejects null, but an empty Id is not checked here.
            ValueGuard.ThrowIfNull(definition, nameof(definition));

            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                // Deletes by id without the wall filter used by the reads.
                session.Delete(definition.Id);

                await session.SaveChangesAsync().WithOperationContext();
            }
        }
    }
}
