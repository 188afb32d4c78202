using System.Threading.Tasks;
using NLog;

namespace DesktopServer.Core.ProviderConfiguration.Services
{
    /// <summary>
    /// Prepares the provider configurations at start-up; the provider defaults themselves are read on
    /// demand by the provider configuration service, so nothing further is held here
    /// </summary>
    internal sealed class AggregateProviderConfigInitialisationService : IAggregateProviderConfigInitialisationService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public Task InitialiseAsync()
        {
            Logger.Info("Provider configurations initialised");
            return Task.CompletedTask;
        }
    }
}
