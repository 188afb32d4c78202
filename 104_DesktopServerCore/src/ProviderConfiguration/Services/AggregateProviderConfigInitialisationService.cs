using System.Threading.Tasks;
using NLog;
using Shared.Data.Interfaces;
using Shared.Sources.DataServices;
using Shared.Sources.Models;
using Shared.Sources.Services;

namespace DesktopServer.Core.ProviderConfiguration.Services
{
    /// <summary>
    /// Prepares the provider configurations at start-up: the provider configuration service is opened on the document store,
    /// each configuration type missing from the store is saved with its defaults, and the source defaults they lack are filled
    /// </summary>
    internal sealed class AggregateProviderConfigInitialisationService : IAggregateProviderConfigInitialisationService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IDocumentStoreHolder documentStoreHolder;
        private readonly IProviderConfigurationService providerConfigurationService;
        private readonly IProviderConfigurationDataService providerConfigurationDataService;
        private readonly IProviderConfigFactory providerConfigFactory;

        public AggregateProviderConfigInitialisationService(IDocumentStoreHolder documentStoreHolder, IProviderConfigurationService providerConfigurationService,
            IProviderConfigurationDataService providerConfigurationDataService, IProviderConfigFactory providerConfigFactory)
        {
            this.documentStoreHolder = documentStoreHolder;
            this.providerConfigurationService = providerConfigurationService;
            this.providerConfigurationDataService = providerConfigurationDataService;
            this.providerConfigFactory = providerConfigFactory;
        }

        public async Task InitialiseAsync()
        {
            await providerConfigurationService.InitialiseAsync(documentStoreHolder.Store);
            await AddIfMissingAsync<AccProviderConfig>();
            await AddIfMissingAsync<ApplicationProviderConfig>();
            await AddIfMissingAsync<ImageProviderConfig>();
            await AddIfMissingAsync<MsWordProviderConfig>();
            await AddIfMissingAsync<PdfProviderConfig>();
            await AddIfMissingAsync<QuantProviderConfig>();
            await AddIfMissingAsync<RgbProviderConfig>();
            await AddIfMissingAsync<SqxProviderConfig>();
            await AddIfMissingAsync<VncProviderConfig>();
            await AddIfMissingAsync<WebProviderConfig>();
            await providerConfigurationService.MigrateSourceDefaults();
            Logger.Info("Provider configurations initialised");
        }

        private async Task AddIfMissingAsync<TConfiguration>() where TConfiguration : ProviderConfigBase, new()
        {
            if (await providerConfigurationDataService.GetConfigurationAsync<TConfiguration>() == null)
            {
                await providerConfigurationService.SaveConfigurationAsync(providerConfigFactory.GetProviderConfig<TConfiguration>());
            }
        }
    }
}
