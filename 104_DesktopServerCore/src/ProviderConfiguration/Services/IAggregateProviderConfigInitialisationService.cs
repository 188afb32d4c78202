using System.Threading.Tasks;

namespace DesktopServer.Core.ProviderConfiguration.Services
{
    public interface IAggregateProviderConfigInitialisationService
    {
        Task InitialiseAsync();
    }
}
