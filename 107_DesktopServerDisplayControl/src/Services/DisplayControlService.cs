using System.Linq;
using System.Threading.Tasks;
using DesktopServer.DisplayControl.Interface.Services;
using NLog;

namespace DesktopServer.DisplayControl.Services
{
    /// <summary>
    /// Connects the displays of the walls. Stand-in for the display connections: no display is reached
    /// from here, so it holds the services whose operations it waits for and has nothing to disconnect
    /// </summary>
    internal sealed class DisplayControlService : IDisplayControlService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private IDisplayControlAwaitableOperationsService[] operationsServices = new IDisplayControlAwaitableOperationsService[0];

        public void Initialise(IDisplayControlAwaitableOperationsService[] operationsServices)
        {
            this.operationsServices = operationsServices.Where(service => service != null).ToArray();
            Logger.Info($"Display control initialised with {this.operationsServices.Length} operations services");
        }

        public Task DisconnectDisplaysAsync()
        {
            Logger.Info("Displays disconnected");
            return Task.CompletedTask;
        }
    }
}
