using System.Threading.Tasks;

namespace Server.Core.Services
{
    public interface IServerBootstrapper
    {
        Task GoAsync(string[] args);

        void PerformShutdown();
    }
}
