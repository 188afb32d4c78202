/*
 * Declares an in-memory set of provider configurations backed by a document store. Callers
 * initialise it with the store, then read or refresh typed entries, save one or all, and migrate
 * source defaults.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Sources.Models;
using Raven.Client.Documents;

namespace Shared.Sources.Services
{
    public interface IProviderConfigurationService
    {
        IReadOnlyCollection<ProviderConfigBase> ProviderConfigs { get; }

        Task InitialiseAsync(IDocumentStore documentStore);

        T GetConfiguration<T>() where T : ProviderConfigBase;

        Task<T> RefreshConfiguration<T>() where T : ProviderConfigBase;

        Task SaveConfigurationAsync(ProviderConfigBase providerConfig);

        Task SaveAllConfigsAsync();

        Task MigrateSourceDefaults();
    }
}
