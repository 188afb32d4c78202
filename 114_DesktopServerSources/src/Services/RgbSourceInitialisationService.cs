using System.Threading.Tasks;
using NLog;

namespace DesktopServer.Sources.Services
{
    /// <summary>
    /// Prepares the RGB capture sources at start-up; the inputs themselves are opened by the RGB stream
    /// controller, so nothing further is held here
    /// </summary>
    internal sealed class RgbSourceInitialisationService : IRgbSourceInitialisationService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public Task InitialiseAsync()
        {
            Logger.Info("RGB sources initialised");
            return Task.CompletedTask;
        }
    }
}
