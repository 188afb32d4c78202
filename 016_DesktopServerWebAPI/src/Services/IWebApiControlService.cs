/*
 * Contract with two awaitable operations, StartAsync and StopAsync.
 */
using System.Threading.Tasks;

namespace DesktopServer.WebAPI.Services
{
    public interface IWebApiControlService
    {
        Task StartAsync();
        Task StopAsync();
    }
}
