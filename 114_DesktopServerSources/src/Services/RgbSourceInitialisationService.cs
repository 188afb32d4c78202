using System.Threading.Tasks;
using NLog;
using Shared.Sources.Interfaces;

namespace DesktopServer.Sources.Services
{
    /// <summary>
    /// Loads the source definitions at start-up, before the RGB stream controller starts the enabled inputs among them
    /// </summary>
    internal sealed class RgbSourceInitialisationService : IRgbSourceInitialisationService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly ISourceDefinitionRepository sourceDefinitionRepository;

        public RgbSourceInitialisationService(ISourceDefinitionRepository sourceDefinitionRepository)
        {
            this.sourceDefinitionRepository = sourceDefinitionRepository;
        }

        public async Task InitialiseAsync()
        {
            await sourceDefinitionRepository.InitialiseAsync();
            Logger.Info("RGB sources initialised");
        }
    }
}
