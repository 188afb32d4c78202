/*
 * Contract for starting the application from its arguments and for shutting it down.
 */
using System.Threading.Tasks;
using Castle.Windsor;

namespace DesktopServer.Infrastructure.Interfaces
{
    public interface IBootstrapper
    {
        Task GoAsync(IWindsorContainer container, string[] args);
        Task PerformShutdownAsync();
    }
}
