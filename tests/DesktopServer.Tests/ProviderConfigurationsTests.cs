using System;
using System.Linq;
using System.Threading.Tasks;
using DesktopServer.Core.ProviderConfiguration.Services;
using Shared.Sources.DataServices;
using Shared.Sources.Models;
using Shared.Sources.Services;
using Xunit;

namespace DesktopServer.Tests
{
    [Collection(nameof(DesktopServerContainer))]
    public class ProviderConfigurationsTests
    {
        // One configuration of each of the ten types the document store keeps in ProviderConfigurations
        [Fact]
        public async Task TheStartStepStoresOneConfigurationOfEachTypeAndKeepsTheirChanges()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                await RunStepAsync(server);

                var configurations = server.Resolve<IProviderConfigurationService>().ProviderConfigs;
                Assert.Equal(10, configurations.Select(c => c.ProviderType).Distinct().Count());
                Assert.Equal(10, configurations.Count);
                Assert.Equal(10, (await server.Resolve<IProviderConfigurationDataService>().GetAllConfigurationsAsync()).Count);
                var rgb = configurations.OfType<RgbProviderConfig>().Single();
                rgb.NoSignalText = "Off air";
                await server.Resolve<IProviderConfigurationService>().SaveConfigurationAsync(rgb);
            }

            using (var server = await DesktopServerContainer.StartAsync())
            {
                await RunStepAsync(server);

                Assert.Equal("Off air", server.Resolve<IProviderConfigurationService>().GetConfiguration<RgbProviderConfig>().NoSignalText);
                Assert.Equal(10, server.Resolve<IProviderConfigurationService>().ProviderConfigs.Count);
                Assert.Equal(10, (await server.Resolve<IProviderConfigurationDataService>().GetAllConfigurationsAsync()).Count);
            }
        }

        // The step's last call, 081's MigrateSourceDefaults, names WPF's Colors, which Mono lacks: here the step ends there, once the configurations are stored.
        private static async Task RunStepAsync(DesktopServerContainer server)
        {
            try
            {
                await server.Resolve<IAggregateProviderConfigInitialisationService>().InitialiseAsync();
            }
            catch (TypeLoadException e) when (e.Message.Contains("System.Windows.Media.Colors"))
            {
            }
        }
    }
}
