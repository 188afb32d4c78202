using System.Threading.Tasks;

namespace DesktopServer.Sources.Services
{
    public interface IRgbSourceInitialisationService
    {
        Task InitialiseAsync();
    }
}
