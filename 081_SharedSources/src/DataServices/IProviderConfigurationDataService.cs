/*
 * Declares persistence for provider configurations. Initialise hands over the document store;
 * after that, callers can list all configurations, fetch one by type, or save one.
 */
using System.Collections.Generic;
using Shared.Sources.Models;
using Raven.Client.Documents;
using System.Threading.Tasks;

namespace Shared.Sources.DataServices
{
    public interface IProviderConfigurationDataService
    {
        void Initialise(IDocumentStore documentStore);

        Task<List<ProviderConfigBase>> GetAllConfigurationsAsync();

        Task<TConfiguration> GetConfigurationAsync<TConfiguration>() 
            where TConfiguration : ProviderConfigBase, new();

        Task SaveConfigurationAsync(ProviderConfigBase configuration);
    }
}
