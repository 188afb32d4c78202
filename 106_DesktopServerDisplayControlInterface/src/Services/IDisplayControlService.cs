using System.Threading.Tasks;

namespace DesktopServer.DisplayControl.Interface.Services
{
    public interface IDisplayControlService
    {
        void Initialise(IDisplayControlAwaitableOperationsService[] operationsServices);

        Task DisconnectDisplaysAsync();
    }
}
