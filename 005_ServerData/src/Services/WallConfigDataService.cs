/*
 * Fetches the stored configuration for one wall from RavenDB and turns it into the domain
 * IWallConfig through the wall-config translator. It returns null when no undeleted configuration
 * exists for that wall id.
 */
namespace Server.Data.Services
{
    using System;
    using System.Threading.Tasks;

    using Core.Utility;
    using global::Server.Data.Interface.Services;
    using global::Server.Data.Translators;
    using global::Server.Domain.Models;
    using Raven.Client.Documents;
    using Shared.Data.Interfaces;

    internal sealed class WallConfigDataService : IWallConfigDataService
    {
        private readonly IDocumentStoreHolder documentStoreHolder;

        private readonly IWallConfigDataToDomainTranslator wallConfigDataToDomainTranslator;

        public WallConfigDataService(IDocumentStoreHolder documentStoreHolder, IWallConfigDataToDomainTranslator wallConfigDataToDomainTranslator)
        {
            this.documentStoreHolder = documentStoreHolder;
            this.wallConfigDataToDomainTranslator = wallConfigDataToDomainTranslator;
        }

        public async Task<IWallConfig> GetWallConfigAsync(Guid wallId)
        {
            using (var session = this.documentStoreHolder.Store.OpenAsyncSession())
            {
                // Soft-deleted configs are excluded and only the first match is used. The query
                // waits up to 60 seconds for a non-stale index, so a config written just before is
                // found.
                var config = await session.Query<Shared.Data.Models.WallConfig>().Customize(x => x.WaitForNonStaleResults(TimeSpan.FromSeconds(60))).Where(w => w.WallId == wallId && w.Deleted == false).FirstOrDefaultAsync();
                if (config == null)
                {
                    return null;
                }

                return this.wallConfigDataToDomainTranslator.Translate(config);
            }
        }
    }
}
