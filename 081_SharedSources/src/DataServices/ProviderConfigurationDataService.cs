/*
 * Persists provider configuration documents in a RavenDB store and opens a new async session for
 * each call. Initialise must run first, because every method uses the store it sets.
 */
using Shared.Sources.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Raven.Client.Documents;
using System;
using System.Linq;

namespace Shared.Sources.DataServices
{
    public class ProviderConfigurationDataService : IProviderConfigurationDataService
    {
        #region Private Members

        private IDocumentStore documentStore;

        #endregion


        #region Interface: IProviderConfigurationDataService

        public void Initialise(IDocumentStore documentStore)
        {
            this.documentStore = documentStore;
        }

        public async Task SaveConfigurationAsync(ProviderConfigBase configuration)
        {
            using (var session = documentStore.OpenAsyncSession())
            {
                // The UTC timestamp is set just before storing, so the saved document records the
                // time of this write.
                configuration.LastUpdated = DateTime.UtcNow;
                await session.StoreAsync(configuration);
                // StoreAsync only tracks the document in the session. Nothing is written until
                // SaveChangesAsync commits it.
                await session.SaveChangesAsync();
            }
        }

        public async Task<List<ProviderConfigBase>> GetAllConfigurationsAsync()
        {
            using (var session = documentStore.OpenAsyncSession())
            {
                return await session
                    .Query<ProviderConfigBase>(collectionName: "ProviderConfigurations")
                    .ToListAsync();
            }
        }

        public async Task<TConfiguration> GetConfigurationAsync<TConfiguration>()
            where TConfiguration : ProviderConfigBase, new()
        {
            using (var session = documentStore.OpenAsyncSession())
            {
                // Waits for the index to catch up so that a configuration saved moments earlier is
                // found. It then returns the first document of that type, or null when there is
                // none.
                return await session
                    .Query<TConfiguration>()
                    .Customize(x => x.WaitForNonStaleResults())
                    .FirstOrDefaultAsync();
            }
        }

        #endregion
    }
}
