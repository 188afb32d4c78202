/*
 * Loads the two global configuration documents from RavenDB by fixed document ids and hands them
 * to the global-config translator. It returns domain objects, or null when a document does not
 * exist. Each call opens and disposes its own session, so nothing is cached between calls.
 */
namespace Server.Data.Services
{
    using System.Threading.Tasks;

    using Core.Utility;
    using global::Server.Data.Translators;
    using global::Server.Domain.Models.GlobalConfig;
    using JetBrains.Annotations;

    using Shared.Data.Interfaces;

    [UsedImplicitly]
    internal class GlobalConfigDataService : IGlobalConfigDataService
    {
        private readonly IDocumentStoreHolder documentStoreHolder;

        private readonly IGlobalConfigDataToDomainTranslator globalConfigDataToDomainTranslator;

        public GlobalConfigDataService(IDocumentStoreHolder documentStoreHolder, IGlobalConfigDataToDomainTranslator globalConfigDataToDomainTranslator)
        {
            this.documentStoreHolder = documentStoreHolder;
            this.globalConfigDataToDomainTranslator = globalConfigDataToDomainTranslator;
        }

        public async Task<GlobalMediaConfig> GetGlobalMediaConfigAsync()
        {
            using (var session = this.documentStoreHolder.Store.OpenAsyncSession())
            {
                // The document is loaded by id rather than queried, so there is no index wait. A
                // missing document yields null instead of throwing.
                var dataGlobalMediaConfig = await session.LoadAsync<Shared.Data.Models.GlobalConfig.GlobalMediaConfig>("GlobalMediaConfig");
                if (dataGlobalMediaConfig != null)
                {
                    return this.globalConfigDataToDomainTranslator.Translate(dataGlobalMediaConfig);
                }

                return null;
            }
        }

        public async Task<GlobalWallConfig> GetGlobalWallConfigAsync()
        {
            using (var session = this.documentStoreHolder.Store.OpenAsyncSession())
            {
                // Same pattern with the GlobalWallConfig id. The translator dereferences nested
                // settings, so the stored document needs them populated.
                var dataGlobalWallConfig = await session.LoadAsync<Shared.Data.Models.GlobalConfig.GlobalWallConfig>("GlobalWallConfig");
                if (dataGlobalWallConfig != null)
                {
                    return this.globalConfigDataToDomainTranslator.Translate(dataGlobalWallConfig);
                }

                return null;
            }
        }
    }
}
